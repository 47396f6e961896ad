/*
 * Adds a UniWebView to this object when Init runs, and passes its load-complete and message events
 * on to subscribers of OnLoadCompleted and OnReceiveMessage. Reload, Show, Hide and LoadHTMLString
 * all act on the view stored by Init. Mode "url" loads the url field at once. Any other mode
 * leaves the view empty until Reload or LoadHTMLString is called.
 */
using UnityEngine;

namespace Act
{
    /// <summary>
    /// Owns one UniWebView on this object and re-raises its load and message events.
    /// </summary>
    public class UGUIWebView : MonoBehaviour
    {
        public delegate void LoadCompleteDelegate(UniWebView webview, bool issuccess, string errmsg);
        public delegate void ReceivedMessageDelegate(UniWebView webview, UniWebViewMessage message);
        public delegate bool WebViewShouldCloseDelegate(UniWebView webview);
        public delegate void EvalJavaScriptFinishDelegate(UniWebView webview, string result);

        /// <summary>
        /// Raised from LoadCompleted with the same view, success flag and error text that
        /// UniWebView gave.
        /// </summary>
        public event LoadCompleteDelegate OnLoadCompleted;
        public event ReceivedMessageDelegate OnReceiveMessage;

        public string url;

        private UniWebView webview;

        /// <summary>
        /// Adds the web view; mode "url" also loads url at once. The other calls expect Init first.
        /// </summary>
        public void Init(string mode)
        {
            webview = gameObject.AddComponent<UniWebView>();
            // The handlers are attached before Load, so the completion of the immediate load in
            // "url" mode is passed on too.
            webview.OnLoadComplete += LoadCompleted;
            webview.OnReceivedMessage += ReceivedMessage;
            if (mode == "url")
            {
                webview.url = url;
                webview.Load();
            }
        }

        private void LoadCompleted(UniWebView view, bool success, string errormessage)
        {
            // With no subscribers the event is null, so it is only raised when someone listens.
            if (OnLoadCompleted != null)
            {
                OnLoadCompleted(view, success, errormessage);
            }
        }

        private void ReceivedMessage(UniWebView view, UniWebViewMessage message)
        {
            if (OnReceiveMessage != null)
            {
                OnReceiveMessage(view, message);
            }
        }

        public void Reload(string url)
        {
            // Keeps the url field equal to the page last requested.
            this.url = url;
            webview.Load(url);
        }

        public void Show()
        {
            webview.Show();
        }

        public void Hide()
        {
            webview.Hide();
        }

        public void LoadHTMLString(string html, string baseUrl)
        {
            webview.LoadHTMLString(html, baseUrl);
        }
    }
}
