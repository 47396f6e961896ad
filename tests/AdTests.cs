using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Ad.Admob;
using Ad.Adfurikun;
using AdSettings.Admob;
using GoogleMobileAds.Api;
using AdSettings.Five;
using Act;
using EscapeSystem;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Ads, cross-promotion web views, and the ad/server rules of the stages.</summary>
public class AdTests : Fixture {
	class Runner : MonoBehaviour {
	}

	/// <summary>
	/// Every single quote becomes a double quote so the JSON can be written inline, which means no
	/// value in these tests can hold an apostrophe.
	/// </summary>
	static void Fill(object o, string json) {
		JsonUtility.FromJsonOverwrite(json.Replace('\'', '"'), o);
	}

	/// <summary>
	/// The message DebugAppID and DebugSlotID return for an id with a rejected character; it is
	/// compared exactly.
	/// </summary>
	const string Bad = "有効ではない文字が含まれています";

	/// <summary>
	/// One banner entry: call tag, android account id, size name and position name, under the field
	/// names the settings class reads.
	/// </summary>
	static string B(string tag, string id, string size, string at) {
		return "{'呼び出しタグ':'" + tag + "','アカウント':{'android':'" + id + "'},'size':'" + size + "','位置':'" + at + "'}";
	}

	/// <summary>
	/// The banners come in the order top, bottom, rectangle "rect", rectangle "top". The second
	/// rectangle shares the tag "top" with the top banner, so a show by "top" reaches both. The
	/// test device list also holds "" and null, which are expected to be dropped.
	/// </summary>
	static readonly string Settings = "{'admob':{'テスト端末ID':['t1','',null],'上段バナー':[" + B("top", "top-a", "STANDARD", "TOP_CENTER")
		+ "],'下段バナー':[" + B("bottom", "bot-a", "STANDARD", "BOTTOM_CENTER") + "],'レクタングル':[" + B("rect", "rect-a", "RECTANGLE", "BOTTOM_CENTER")
		+ "," + B("top", "rect2-a", "RECTANGLE", "CENTER") + "],'インタースティシャル':{'アカウント':{'android':'int-a'}}},'adfurikun':{'appid':{'android':'furi-a'}}}";

	static void Server(string dir) {
		// The trailing slash matters because the loaders append file paths to this base.
		PlayerPrefs.SetString(ServerExamination.SettingKey, "file://" + dir + "/");
	}

	/// <summary>An AdManager filled while inactive, so Awake sees the settings.</summary>
	static AdManager Manager() {
		GameObject go = new GameObject("AdManager");
		go.SetActive(false);
		AdManager m = go.AddComponent<AdManager>();
		Fill(m, Settings);
		go.SetActive(true);
		return m;
	}

	/// <summary>What Debug logs (to standard error) during a.</summary>
	static string Log(Action a) {
		TextWriter old = Console.Error;
		StringWriter sw = new StringWriter();
		Console.SetError(sw);
		a();
		Console.SetError(old);
		return sw.ToString();
	}

	/// <summary>Serves one file from a temp folder.</summary>
	static string TempServer(string file, string text) {
		// A random folder under the temp path; the caller deletes it after loading. The file's own
		// subfolder is created first, so nested names such as "hint/stage08/x.txt" work.
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(dir, Path.GetDirectoryName(file)));
		File.WriteAllText(Path.Combine(dir, file), text);
		Server(dir);
		return dir;
	}

	static void LoadXml(bool reload) {
		new GameObject("runner").AddComponent<Runner>().StartCoroutine(LoadXmlUtility.ILoad(reload));
		EngineHost.Frame();
	}

	[Fact]
	public void RectBaseSetUpOrdersDirectChildren() {
		GameObject root = Make("root", Vector3.zero);
		foreach (string n in new[] { "Ad2", "Ad10", "Ad1" }) {
			Make(n, Vector3.zero, root).AddComponent<AdRectBaseoObj>();
		}
		Make("plain", Vector3.zero, root);
		AdRectBaseoObj deep = Make("Ad0", Vector3.zero, root.transform.Find("Ad2").gameObject).AddComponent<AdRectBaseoObj>();
		AdApplovin ap = root.AddComponent<AdApplovin>();
		Assert.Same(ap, AdApplovin.instant);
		Assert.Equal(new[] { "Ad1", "Ad10", "Ad2" }, ap.BaseObjList.Select(o => o.name));
		Assert.All(ap.BaseObjList, o => Assert.Equal(AdRectBaseoObj.AdLayer, o.gameObject.layer));
		Assert.Equal(0, deep.gameObject.layer);
		ap.SetUp();
		// Calling SetUp again after Awake adds no duplicates.
		Assert.Equal(3, ap.BaseObjList.Count);
		AdUnity un = Make("unity", Vector3.zero).AddComponent<AdUnity>();
		Assert.Same(un, AdUnity.instant);
	}

	[Fact]
	public void ManagerBannersFromSettingsShownByTag() {
		AdManager m = Manager();
		// The manager creates one child per banner entry, in the order the entries appear in
		// Settings.
		BannerView[] b = m.transform.Cast<Transform>().Select(t => t.GetComponent<AdmobBanner>().Self).ToArray();
		Assert.Equal(new[] { "top-a", "bot-a", "rect-a", "rect2-a" }, b.Select(v => v.AdUnitId));
		Assert.Equal(new[] { AdSize.Banner, AdSize.Banner, AdSize.MediumRectangle, AdSize.MediumRectangle }, b.Select(v => v.Size));
		Assert.Equal(new[] { AdPosition.Top, AdPosition.Bottom, AdPosition.Bottom, AdPosition.Center }, b.Select(v => v.Position));
		Assert.All(b, v => Assert.Equal(new[] { "t1" }, v.TestDevices));
		AdManager.IsAd = false;
		// While IsAd is false, BannerShow does nothing.
		m.BannerShow("top");
		Assert.All(b, v => Assert.False(v.IsShown));
		AdManager.IsAd = true;
		m.BannerShow("top");
		m.BannerShow("bottom");
		// "top" shows the top banner and the second rectangle, "bottom" shows the bottom banner,
		// and the "rect" rectangle stays hidden.
		Assert.Equal(new[] { true, true, false, true }, b.Select(v => v.IsShown));
		m.BannerHide("top");
		Assert.Equal(new[] { false, true, false, false }, b.Select(v => v.IsShown));
		AdManager.IsAd = false;
		// BannerHide is ignored as well while IsAd is false, so the bottom banner stays shown.
		m.BannerHide("bottom");
		Assert.True(b[1].IsShown);
		Object.Destroy(m.transform.GetChild(0).gameObject);
		EngineHost.Frame();
		// Only the destroyed child's banner is destroyed, and only after the frame has run.
		Assert.Equal(new[] { true, false }, b.Take(2).Select(v => v.IsDestroyed));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void MovieReportsStatusEvents() {
		GameObject parent = Make("parent", Vector3.zero);
		AdfurikunMovie movie = Make("movie", Vector3.zero, parent).AddComponent<AdfurikunMovie>();
		List<string> got = new List<string>();
		AdfurikunMovie.MovieEvent add = (id, key, log) => got.Add(id + "|" + key + "|" + log);
		movie.OnPrepareSuccess += add;
		movie.OnStartPlaying += add;
		movie.OnFinishedPlaying += add;
		movie.OnAdClose += add;
		movie.OnNotPrepared += add;
		movie.Init("A1");
		// A second Init must not add a second utility, as the Single below checks.
		movie.Init("A1");
		AdfurikunMovieRewardUtility u = Object.FindObjectsOfType<AdfurikunMovieRewardUtility>().Single();
		Assert.Same(parent.transform, u.transform.parent);
		EngineHost.Frame();
		// PrepareSuccess arrives one frame after Init, with an empty key.
		Assert.Equal(new[] { "A1||A1:準備完了" }, got);
		got.Clear();
		movie.Play();
		// Play raises start, finish and close at once, in that order.
		Assert.Equal(new[] { "A1|stand-in|A1:再生開始(stand-in)", "A1||A1:再生完了", "A1||A1:動画を閉じた" }, got);
		Object.Destroy(movie.gameObject);
		EngineHost.Frame();
		Assert.True(Get<bool>(u, "disposed"));

		// Play before Init only warns; destroy then touches no utility.
		AdfurikunMovie bare = Make("bare", Vector3.zero).AddComponent<AdfurikunMovie>();
		Assert.Contains("AdfurikunMovie-------->Init Err!!!", Log(bare.Play));
		Object.Destroy(bare.gameObject);
		EngineHost.Frame();
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void InterstitialPlaysPreparedMovieElseAdmob() {
		Manager();
		AdInterstitial ai = Make("ai", Vector3.zero).AddComponent<AdInterstitial>();
		// Showing before Init must not throw; the empty exception list at the end checks this.
		ai.InterstitialShow();
		ai.Init();
		InterstitialAd admob = ai.transform.Find("AdmobInterstitial").GetComponent<AdmobInterstitial>().Self;
		AdfurikunMovieRewardUtility u = Object.FindObjectOfType<AdfurikunMovieRewardUtility>();
		Assert.Equal("int-a", admob.AdUnitId);
		Action<int, int> show = (movies, admobs) => {
			ai.InterstitialShow();
			Assert.Equal((movies, admobs), (u.play_count, admob.ShowCount));
		};
		// Trace: no movie is ready before the first frame, so admob shows (0, 1). After the frame
		// the movie plays (1, 1). It is then used up, so admob shows (1, 2). After MovieDispose
		// and a frame, admob still shows (1, 3).
		show(0, 1);
		EngineHost.Frame();
		show(1, 1);
		// A played movie counts as used until the next PrepareSuccess.
		show(1, 2);
		ai.MovieDispose();
		EngineHost.Frame();
		show(1, 3);
		Object.Destroy(ai.gameObject);
		EngineHost.Frame();
		Assert.True(admob.IsDestroyed);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void SettingsRules() {
		AdAdmobSettings s = new AdAdmobSettings();
		Fill(s, "{'テスト端末ID':['a','',null,'b'],'上段バナー':[{'呼び出しタグ':'t0'},{'呼び出しタグ':'t1'},{'呼び出しタグ':'t2'}],'下段バナー':[{'呼び出しタグ':'b0'}],'レクタングル':[]}");
		// Empty and null ids are dropped, and the order of the rest is kept.
		Assert.Equal(new[] { "a", "b" }, s.GetTestIDInfo);
		// Paired by index; an empty tag keeps the slot's tag.
		s.EditorInit(new List<string> { "x", "" }, new List<string> { "y", "z" }, new List<string> { "w" });
		// The third slot has no edit entry, so it keeps "t2". The extra bottom edit "z" and the
		// rectangle edit "w" have no slot and are ignored.
		Assert.Equal(new[] { "x", "t1", "t2" }, s.GetTopBannerInfo.Select(i => i.GetCallTag));
		Assert.Equal("y", s.GetBottomBannerInfo.Single().GetCallTag);

		AdFiveSettings.OSInfo app = new AdFiveSettings.OSInfo();
		AdFiveSettings.InterInfo inter = new AdFiveSettings.InterInfo();
		// Space, newline, tab, comma and dot, as JSON.
		foreach (string c in new[] { " ", "\\n", "\\t", ",", "." }) {
			Fill(app, "{'android':'a" + c + "b'}");
			Fill(inter, "{'android':'s" + c + "1'}");
			Assert.Equal(Bad, app.DebugAppID());
			Assert.Equal(Bad, inter.DebugSlotID());
		}
		Fill(app, "{'android':'app1','ios':'ios1'}");
		Fill(inter, "{'android':'slot1'}");
		Assert.Equal("AppID：app1", app.DebugAppID());
		Assert.Equal("SlotID：slot1", inter.DebugSlotID());
		// With no orientation set, the format defaults to portrait.
		Assert.Equal(FiveAdFormat.INTERSTITIAL_PORTRAIT, inter.GetOrientation);
		Fill(inter, "{'orientation':'LANDSCAPE'}");
		Assert.Equal(FiveAdFormat.INTERSTITIAL_LANDSCAPE, inter.GetOrientation);
		Assert.Equal("furi-a", Manager().GetAdfurikunAppID);
	}

	[Fact]
	public void LoadXmlSwitchesAds() {
		// The server folder beside the tests holds the stored XML, which turns ads on and sets
		// actadrate to 5.
		Server(AppContext.BaseDirectory + "server");
		LoadXml(true);
		Assert.True(AdManager.IsAd && AdInterstitial.IsAd);
		Assert.Equal(5, ActData.GetInt("actadrate"));
		// The spaces around "adoff" are expected to be trimmed, as the check on adenable below
		// shows.
		string dir = TempServer(LoadXmlUtility.FileName, "<adsetting><adenable> adoff </adenable></adsetting>");
		LoadXml(true);
		Directory.Delete(dir, true);
		Assert.False(AdManager.IsAd || AdInterstitial.IsAd);
		Assert.Equal("adoff", ActData.GetString("adenable"));
		// A key the file lacks keeps its stored value.
		Assert.Equal(5, PlayerPrefs.GetInt("actadrate"));
		// Loaded once: without reload the missing folder is not read.
		AdManager.IsAd = AdInterstitial.IsAd = true;
		Server("/adtests_missing");
		LoadXml(false);
		Assert.True(AdManager.IsAd);
		// A failed read logs a warning, turns both ad switches off and clears adenable to an empty
		// string.
		Assert.Contains("Warning: LoadXmlUtility------>", Log(() => LoadXml(true)));
		Assert.False(AdManager.IsAd || AdInterstitial.IsAd);
		Assert.Equal(string.Empty, ActData.GetString("adenable"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void HintTextJoinsLinesOfAKey() {
		Server(AppContext.BaseDirectory + "server");
		HintTextDL dl = Make("dl", Vector3.zero).AddComponent<HintTextDL>();
		dl.StartCoroutine(dl.Init(7, "hint01"));
		EngineHost.Frame();
		// hint01's two lines share the key.
		Assert.Equal(2, dl.GetData("hint").Split('\n').Length);
		// Trace: "#k=no" is skipped as a comment, " k =a=1" gives key "k" and value "a=1" (split
		// at the first '='), "noeq" has no '=' and is skipped, and "k=b" is joined to the earlier
		// value with a newline. Stage 8 is read from folder "stage08".
		string dir = TempServer("hint/stage08/x.txt", "#k=no\r\n k =a=1\r\nnoeq\r\nk=b\r\n");
		dl.StartCoroutine(dl.Init(8, "x"));
		EngineHost.Frame();
		Assert.Equal("a=1\nb", dl.GetData("k"));
		Assert.Equal(string.Empty, dl.GetData("#k") + dl.GetData("hint"));
		// A failed read leaves the data empty.
		dl.StartCoroutine(dl.Init(8, "missing"));
		EngineHost.Frame();
		Directory.Delete(dir, true);
		Assert.Equal(string.Empty, dl.GetData("k"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void PackageLoadsOpensLinksAndToggles() {
		// This stored value is sent as unique_id in the package URL.
		PlayerPrefs.SetString("クッキー", "c1");
		GameObject go = Make("act", Vector3.zero);
		// The object stays inactive while the private fields are set, so Awake sees them;
		// activating it hides the close button.
		go.SetActive(false);
		ActPackage p = go.AddComponent<ActPackage>();
		Image close = Make("close", Vector3.zero).AddComponent<Image>();
		Set(p, "u_webview", go.GetComponent<UGUIWebView>());
		Set(p, "close", close);
		go.SetActive(true);
		Assert.False(close.gameObject.activeSelf);
		int loaded = 0, messages = 0;
		// A failed load would add 100, so any failure shows up in the count.
		p.OnLoadComplete += (v, ok, err) => loaded += ok ? 1 : 100;
		p.OnReceivedMessage += (v, msg) => messages++;
		p.Load();
		UniWebView web = go.GetComponent<UniWebView>();
		Assert.Equal("https://game.example/api/escape/actpackage.php?fid=10210&os=android&version=103&webviewtype=uniwebview&unique_id=c1", web.loaded_url);
		Assert.Equal(1, loaded);
		web.ReceiveMessage("url://detail.php?id=3");
		web.ReceiveMessage("uniwebview://button?close=true");
		Assert.Equal(new[] { "https://game.example/api/escape/detail.php?id=3" }, EngineHost.opened_urls);
		Assert.Equal(2, messages);
		p.Show();
		Assert.True(close.gameObject.activeSelf && web.visible);
		p.Hide();
		Assert.False(close.gameObject.activeSelf || web.visible);
	}

	[Fact]
	public void PackageIsShownByAdenableAndRate() {
		ActPackage p = Make("act", Vector3.zero).AddComponent<ActPackage>();
		Func<string, string, bool> shown = (enable, rate) => {
			ActData.SetData(new Dictionary<string, string> { { "adenable", enable }, { "actadrate", rate } });
			return p.IsPackage;
		};
		// Range(1, 10) gives 1..9.
		Assert.True(shown("adon", "10"));
		// With draws of 1 to 9, a rate of 10 is expected to always show the package and a rate of
		// 1 never to show it. adoff hides it whatever the rate.
		Assert.False(shown("adon", "1"));
		Assert.False(shown("adoff", "10"));
		// Clears the data so that these values don't reach later steps.
		ActData.SetData(new Dictionary<string, string>());
	}

	/// <summary>An old panel whose sprite collider is 2x4 units at world (1, 1).</summary>
	static ActPackage_Old Old() {
		GameObject go = Make("old", Vector3.zero);
		go.SetActive(false);
		ActPackage_Old p = go.AddComponent<ActPackage_Old>();
		GameObject sp = Make("sprite", new Vector3(1f, 1f, 0f));
		sp.AddComponent<Collider2D>().size = new Vector2(2f, 4f);
		Set(p, "frame", Make("frame", Vector3.zero));
		Set(p, "sprite", sp.AddComponent<UI2DSprite>());
		go.SetActive(true);
		return p;
	}

	static Collider2D Coll(ActPackage_Old p) {
		return Get<UIBasicSprite>(p, "sprite").GetComponent<Collider2D>();
	}

	[Fact]
	public void OldPackageFitsWebViewToSprite() {
		// The old panel turns its sprite into screen margins through the UICamera on the main
		// camera.
		MainCamera().gameObject.AddComponent<UICamera>();
		ActPackage_Old p = Old();
		GameObject frame = Get<GameObject>(p, "frame");
		WebViewObject web = p.GetComponent<WebViewObject>();
		Assert.False(frame.activeSelf);
		// Display before EnableDisplay only logs an error and shows nothing.
		Assert.Contains("ActPackage--->Init Err!!", Log(p.Display));
		Assert.False(frame.activeSelf || web.visible);
		AdManager.IsAd = true;
		Assert.True(p.EnableDisplay());
		Assert.False(Coll(p).enabled);
		// The sprite spans screen (360, 512)-(616, 1024).
		Assert.Equal(new[] { 360, 256, 104, 512 }, new[] { web.margin_left, web.margin_top, web.margin_right, web.margin_bottom });
		// This URL has no webviewtype, and unique_id is empty because no value was stored in this
		// test.
		Assert.Equal("https://game.example/api/escape/actpackage.php?fid=10210&os=android&version=103&unique_id=", web.url);
		p.Display();
		Assert.True(frame.activeSelf && web.visible);
		p.Close();
		Assert.False(frame.activeSelf || web.visible);
	}

	[Fact]
	public void OldPackageHiddenWhenOffInstalledOrRate() {
		MainCamera().gameObject.AddComponent<UICamera>();
		// Each case must refuse to display, leave the collider disabled and keep the frame hidden.
		Action<ActPackage_Old> hidden = p => {
			Assert.False(p.EnableDisplay());
			Assert.False(Coll(p).enabled);
			p.Display();
			Assert.False(Get<GameObject>(p, "frame").activeSelf);
		};
		string dir = TempServer(LoadXmlUtility.FileName, "<adsetting><adenable>adoff</adenable></adsetting>");
		LoadXml(true);
		hidden(Old());
		File.WriteAllText(Path.Combine(dir, LoadXmlUtility.FileName), "<adsetting><adenable>adon</adenable><actadpackage>pkg</actadpackage></adsetting>");
		LoadXml(true);
		// A package named in actadpackage that is already installed hides the panel.
		InstallCheckPlugin.installed_packages.Add("pkg");
		hidden(Old());
		InstallCheckPlugin.installed_packages.Clear();
		// With actadrate 1 the panel is hidden even while ads are on.
		File.WriteAllText(Path.Combine(dir, LoadXmlUtility.FileName), "<adsetting><adenable>adon</adenable><actadrate>1</actadrate></adsetting>");
		LoadXml(true);
		Directory.Delete(dir, true);
		hidden(Old());
	}
}
