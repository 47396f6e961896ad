// Stand-in for UniWebView: a web view drawn over the game. Nothing is fetched or drawn; it keeps
// the page it was given and raises the events a page would.
using UnityEngine;

public class UniWebView : MonoBehaviour {

	public delegate void LoadCompleteDelegate (UniWebView webView, bool success, string errorMessage);
	public event LoadCompleteDelegate OnLoadComplete;

	public delegate void ReceivedMessageDelegate (UniWebView webView, UniWebViewMessage message);
	public event ReceivedMessageDelegate OnReceivedMessage;

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets (0, 0, 0, 0);

	/// <summary>The url of the last Load, or null.</summary>
	public string loaded_url { get; private set; }
	/// <summary>The html of the last LoadHTMLString, or null.</summary>
	public string loaded_html { get; private set; }
	public bool visible { get; private set; }

	/// <summary>
	/// Loads url and raises OnLoadComplete at once: success when url is not empty.
	/// </summary>
	public void Load () {
		loaded_url = url;
		bool success = !string.IsNullOrEmpty (url);
		if (OnLoadComplete != null) {
			OnLoadComplete (this, success, success ? null : "url is empty");
		}
	}

	public void Load (string url) {
		this.url = url;
		Load ();
	}

	/// <summary>
	/// Keeps the html and raises OnLoadComplete with success, as a page that finished loading.
	/// </summary>
	public void LoadHTMLString (string html, string baseUrl) {
		loaded_html = html;
		if (OnLoadComplete != null) {
			OnLoadComplete (this, true, null);
		}
	}

	public void Show () {
		visible = true;
	}

	public void Hide () {
		visible = false;
	}

	/// <summary>
	/// Stand-in call: raises OnReceivedMessage as a tapped link such as "uniwebview://button?close=true" would.
	/// </summary>
	public void ReceiveMessage (string rawMessage) {
		if (OnReceivedMessage != null) {
			OnReceivedMessage (this, new UniWebViewMessage (rawMessage));
		}
	}
}
