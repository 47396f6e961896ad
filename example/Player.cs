// The example's player: plays the loaded scene as the engine and a finger would (taps, waits,
// pause and resume), follows scene changes, and describes what the screen shows.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ad.Admob;
using UnityEngine;

public class Player {

	/// <summary>The scene being played.</summary>
	public string scene { get; private set; }
	public GameEngine engine { get; private set; }
	/// <summary>A scene the game asked for that the example does not build; play has ended.</summary>
	public string requested { get; private set; }

	int sound_mark, ad_mark;

	public Player(string scene) {
		Load(scene);
	}

	void Load(string name) {
		scene = name;
		engine = SceneBuilder.Load(name);
	}

	/// <summary>
	/// Presses and releases at the centre of the collider of the active object name that is on
	/// screen (the nearest if several). False when there is none.
	/// </summary>
	public bool Tap(string name) {
		Mark();
		Vector3 point;
		if (!Target(name, out point)) {
			return false;
		}
		EngineHost.SetMouse(point, true);
		Frame();
		EngineHost.SetMouse(point, false);
		if (requested == null) {
			Frame();
		}
		return true;
	}

	/// <summary>Steps frames for seconds of game time, going on in the next scene after a change.</summary>
	public void Wait(float seconds) {
		Mark();
		float end = Time.time + seconds - 1e-4f;
		while (requested == null && Time.time < end) {
			Frame();
		}
	}

	public void Pause() {
		Mark();
		EngineHost.ApplicationPause(true);
		Frame();
	}

	public void Resume() {
		Mark();
		EngineHost.ApplicationPause(false);
		Frame();
	}

	/// <summary>
	/// What the screen shows: scene, room and close-up (with its visible art), the text, the item
	/// slots, the open panels, the banners, and the ads and sounds of the last command.
	/// </summary>
	public string Screen() {
		if (requested != null) {
			return "scene " + requested + " requested";
		}
		StringBuilder s = new StringBuilder();
		UIManager ui = engine.ui;
		UpscreenManager up = engine.up_screen;
		s.Append(scene).Append(" | ").Append(engine.screen.screen_name[engine.screen.now_screen]);
		if (up.now_up != string.Empty) {
			s.Append(" | close-up ").Append(up.now_up);
			GameObject shown = up.objects.FirstOrDefault(o => o.name == up.now_up);
			List<string> art = shown == null ? new List<string>() : Art(shown.transform).ToList();
			if (art.Count > 0) {
				s.Append(": ").Append(string.Join(", ", art));
			}
		}
		if (ui.text.obj.activeSelf) {
			Line(s, "text", ui.text.label.text);
		}
		ItemManager item = engine.item;
		Line(s, "items", string.Join(", ", item.box_state.Select((name, i) => name == "none" ? null
			: i + " " + name + (item.item_state.StartsWith(name + "_") ? " (" + item.item_state.Substring(name.Length + 1) + ")" : string.Empty)).Where(x => x != null)));
		List<string> open = new List<string>();
		if (ui.fade.obj.activeInHierarchy && ui.fade.obj.GetComponent<UIWidget>().alpha > 0.5f) {
			open.Add("dark");
		}
		if (ui.menu.obj.activeSelf) {
			open.Add("menu (stage " + ui.menu.st_num.text + ")");
		}
		if (ui.log.obj.activeSelf) {
			int lines = ui.log.label_log.text.Split('\n').Length;
			open.Add("backlog (" + lines + (lines == 1 ? " line)" : " lines)"));
		}
		if (ui.clear.obj.activeSelf) {
			open.Add("stage clear");
		}
		open.AddRange(SceneBuilder.watch.Where(w => Visible(w.Value)).Select(w => w.Key));
		Line(s, "open", string.Join(", ", open));
		if (ui.menu.obj.activeSelf) {
			Line(s, "hint", ui.hint.hint.text.Replace("\n", " / "));
		}
		Line(s, "banners", string.Join(", ", Object.FindObjectsOfType<AdmobBanner>().Where(b => b.Self != null && b.Self.IsShown).Select(b => b.name)));
		if (AdShows() > ad_mark) {
			Line(s, "ad", "interstitial shown");
		}
		Line(s, "sounds", string.Join(", ", AudioController.history.Skip(sound_mark)));
		return s.ToString();
	}

	//--------------------------------Internals--------------------------------
	void Mark() {
		sound_mark = AudioController.history.Count;
		ad_mark = AdShows();
	}

	/// <summary>One frame, then the scene change the game asked for, if any.</summary>
	void Frame() {
		EngineHost.Frame();
		string next = EngineHost.requested_scene;
		if (next == null) {
			return;
		}
		if (SceneBuilder.scenes.Contains(next)) {
			Load(next);
		} else {
			requested = next;
		}
	}

	static bool Target(string name, out Vector3 point) {
		Vector3 found = Vector3.zero;
		float best = float.MaxValue;
		void Consider(Camera cam, Vector3 center) {
			Vector3 p = cam.WorldToScreenPoint(center);
			if (p.x >= 0 && p.x <= UnityEngine.Screen.width && p.y >= 0 && p.y <= UnityEngine.Screen.height && center.z < best) {
				best = center.z;
				found = new Vector3(p.x, p.y, 0);
			}
		}
		foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.name == name)) {
			Consider(Camera.main, c.bounds.center);
		}
		foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && c.name == name)) {
			Consider(UICamera.mainCamera, c.bounds.center);
		}
		point = found;
		return best < float.MaxValue;
	}

	/// <summary>Names of the sprites shown under t.</summary>
	static IEnumerable<string> Art(Transform t) {
		if (!t.gameObject.activeInHierarchy) {
			yield break;
		}
		SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
		if (sr != null && sr.sprite != null && Visible(t.gameObject)) {
			yield return sr.sprite.name;
		}
		foreach (Transform child in t) {
			foreach (string name in Art(child)) {
				yield return name;
			}
		}
	}

	static bool Visible(GameObject go) {
		if (!go.activeInHierarchy) {
			return false;
		}
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		UIWidget widget = go.GetComponent<UIWidget>();
		return sr != null ? sr.enabled && sr.color.a > 0.01f : widget == null || widget.alpha > 0.01f;
	}

	static int AdShows() {
		return Object.FindObjectsOfType<AdmobInterstitial>().Sum(a => a.Self == null ? 0 : a.Self.ShowCount)
			+ Object.FindObjectsOfType<AdfurikunMovieRewardUtility>().Sum(u => u.play_count);
	}

	static void Line(StringBuilder s, string label, string text) {
		if (!string.IsNullOrEmpty(text)) {
			s.Append('\n').Append(label).Append(": ").Append(text);
		}
	}
}
