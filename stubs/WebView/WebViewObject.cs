// Stand-in for unity-webview: WebViewObject, a native web view. Nothing is fetched or drawn; it
// keeps the url, visibility and margins it was given.
using UnityEngine;

public class WebViewObject : MonoBehaviour {

	public string url { get; private set; }
	public bool visible { get; private set; }
	public int margin_left { get; private set; }
	public int margin_top { get; private set; }
	public int margin_right { get; private set; }
	public int margin_bottom { get; private set; }

	// What the page would call from JavaScript; no page calls it here.
	System.Action<string> callback;

	public void Init (System.Action<string> cb) {
		callback = cb;
	}

	public void SetVisibility (bool v) {
		visible = v;
	}

	public void SetMargins (int left, int top, int right, int bottom) {
		margin_left = left;
		margin_top = top;
		margin_right = right;
		margin_bottom = bottom;
	}

	public void LoadURLWithData (string url) {
		this.url = url;
	}
}
