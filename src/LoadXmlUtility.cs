using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Act;

/// <summary>
/// Reads the ad settings XML from the server into ActData and switches the ads on or off.
/// </summary>
public static class LoadXmlUtility {

	public const string FileName = "adsetting.xml";

	private static bool is_loaded;

	/// <summary>
	/// Coroutine. The XML is a root element whose child elements are the keys, e.g.
	/// &lt;adenable&gt;adon&lt;/adenable&gt;. A file that can't be fetched clears ActData and turns the ads off.
	/// actadrate and actadpackage, where the file has them, are also stored in PlayerPrefs for ActPackage_Old.
	/// </summary>
	public static IEnumerator ILoad (bool reload) {
		if (is_loaded && !reload) {
			yield break;
		}

		WWW www = new WWW (ServerExamination.BaseURL + FileName);
		yield return www;

		Dictionary<string, string> values = new Dictionary<string, string> ();
		if (!string.IsNullOrEmpty (www.error)) {
			Debug.LogWarning ("LoadXmlUtility------>" + www.error);
		} else {
			XmlDocument doc = new XmlDocument ();
			doc.LoadXml (www.text);
			foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
				if (node.NodeType == XmlNodeType.Element) {
					values [node.Name] = node.InnerText.Trim ();
				}
			}
			is_loaded = true;
		}
		ActData.SetData (values);
		if (values.ContainsKey ("actadrate")) {
			PlayerPrefs.SetInt ("actadrate", ActData.GetInt ("actadrate"));
		}
		if (values.ContainsKey ("actadpackage")) {
			PlayerPrefs.SetString ("actadpackage", values ["actadpackage"]);
		}

		bool isad = ActData.GetString ("adenable") == "adon";
		AdManager.IsAd = isad;
		AdInterstitial.IsAd = isad;
	}
}
