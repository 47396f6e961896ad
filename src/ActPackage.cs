using System.Text;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Act;

[RequireComponent(typeof(UGUIWebView))]
public class ActPackage : MonoBehaviour {
	[SerializeField]
	private UGUIWebView u_webview;
	[SerializeField]
	private Image close;

	public event UGUIWebView.LoadCompleteDelegate OnLoadComplete;
	public event UGUIWebView.ReceivedMessageDelegate OnReceivedMessage;
	public event UGUIWebView.WebViewShouldCloseDelegate OnClose;
	public event UGUIWebView.EvalJavaScriptFinishDelegate OnJavaScriptFinish;

	public bool IsPackage {
		get {
			bool isadon = ActData.GetString ("adenable") == "adon";
			bool israndom = ActData.GetInt ("actadrate") > UnityEngine.Random.Range (1, 10);
			return isadon && israndom;
		}
	}

	void Awake () {
		if (close != null) {
			close.gameObject.SetActive (false);
		}
	}

	public void Load () {
		u_webview.OnLoadCompleted += LoadCompleted;
		u_webview.OnReceiveMessage += ReceivedMessaged;
		u_webview.url = GetAccessURL ();
		u_webview.Init ("url");
	}

	private void LoadCompleted (UniWebView webview, bool issuccess, string errmsg) {
		if (OnLoadComplete != null) {
			OnLoadComplete (webview, issuccess, errmsg);
		}
	}

	private void ReceivedMessaged (UniWebView webview, UniWebViewMessage message) {
		if (OnReceivedMessage != null) {
			OnReceivedMessage (webview, message);
		}

		if (message.scheme == "url") {
			StringBuilder urlstring = new StringBuilder ();
			urlstring.Append ("https://game.example/api/escape/").Append (message.rawMessage.Replace ("url://",string.Empty));
			Debug.Log ("url-------------------->" + urlstring.ToString ());
			if (!string.IsNullOrEmpty (message.rawMessage)) {
				Application.OpenURL (urlstring.ToString ());
			}
		} else if (message.scheme == "uniwebview" && string.Equals(message.path, "button")) {
			if (message.args ["close"] == "true") {
			}
		}
	}

	public void Reload () {
		Reload (GetAccessURL ());
	}
	public void Reload (string reloadurl) {
		u_webview.Reload (reloadurl);
	}

	public void Show () {
		u_webview.Show ();
		if (close != null) {
			close.gameObject.SetActive (true);
		}
	}

	public void Hide () {
		if (close != null) {
			close.gameObject.SetActive (false);
		}
		u_webview.Hide ();
	}

	private string GetAccessURL () {
		string fid = "10210";
		string url = PublicMethod.StringBuild (ServerExamination.BaseURL.TrimEnd ('/').Replace ("haikyo", string.Empty), "api/escape/actpackage.php", "?fid=", fid, "&os=", "android", "&version=", "103", "&webviewtype=uniwebview", "&unique_id=", Crypt.Decrypt (PlayerPrefs.GetString ("クッキー")));
		Debug.Log ("ActWebViewURL------>URL：" + url.Split (new string[] { "&unique_id=" }, System.StringSplitOptions.None) [0]);
		return url;
	}

	private IEnumerator IGetHtml (string url) {
		WWWForm form = new WWWForm ();
		WWW www = new WWW (url, form);
		yield return StartCoroutine (IResponseConnect (www, 10f));

		if (!string.IsNullOrEmpty (www.error)) {
			#if TX_DEBUG
			Debug.LogError ("www.error--->\n" + www.error);
			#endif
			yield break;
		}

		if (string.IsNullOrEmpty (www.text)) {
			yield break;
		}

		u_webview.LoadHTMLString (www.text, string.Empty);


		
	}	

	/// <summary>
	/// ヘルパーメソッド 引数にWWWを渡すと、完了またはタイムアウトまで待機する。
	/// </summary>
	private IEnumerator IResponseConnect (WWW www, float timeout) {
		float requestTime = Time.time;

		//Wait for download to complete
		while (!www.isDone) {
			if ((Time.time - requestTime) < timeout) {
				yield return null;
				continue;
			} else {
				yield break;
			}

		}
		yield return www;
	}
}
