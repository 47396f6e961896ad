// Stand-in for UniWebView: UniWebViewMessage, a link the page sent, split into its parts.
using System;
using System.Collections.Generic;

public struct UniWebViewMessage {

	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }

	/// <summary>
	/// Splits "scheme://path?key=value&amp;k2=v2"; keys and values are unescaped.
	/// </summary>
	public UniWebViewMessage (string rawMessage) {
		this.rawMessage = rawMessage;
		args = new Dictionary<string, string> ();

		string rest = rawMessage;
		int s = rest.IndexOf ("://");
		scheme = s >= 0 ? rest.Substring (0, s) : string.Empty;
		if (s >= 0) {
			rest = rest.Substring (s + 3);
		}

		int q = rest.IndexOf ('?');
		path = q >= 0 ? rest.Substring (0, q) : rest;
		if (q < 0) {
			return;
		}
		foreach (string pair in rest.Substring (q + 1).Split ('&')) {
			if (pair.Length == 0) {
				continue;
			}
			int e = pair.IndexOf ('=');
			string key = e >= 0 ? pair.Substring (0, e) : pair;
			string value = e >= 0 ? pair.Substring (e + 1) : string.Empty;
			args[Uri.UnescapeDataString (key)] = Uri.UnescapeDataString (value);
		}
	}
}
