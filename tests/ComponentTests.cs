using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

/// <summary>
/// Cycling locks, tenkey, fades and effects, switchers, pointer and sensors, physics trigger.
/// </summary>
public class ComponentTests : Fixture {

	static GameObject Box(string name, Vector3 at) {
		GameObject go = Make(name, at);
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>Screen point of a world point, with MainCamera().</summary>
	static Vector3 Px(float x, float y) {
		return Centre + new Vector3(x, y, 0f) * 128f;
	}

	/// <summary>A SpriteController whose sprites are set before its Awake, as the scene has them.</summary>
	static SpriteController Sprites(GameObject go, params string[] names) {
		go.SetActive(false);
		SpriteController sc = go.AddComponent<SpriteController>();
		Set(sc, "unity_sprite", go.GetComponent<SpriteRenderer>());
		foreach (string n in names) {
			sc.sprites.Add(new Sprite { name = n });
		}
		go.SetActive(true);
		return sc;
	}

	static st07_input_01 Lock01(st07_input_01.Mode mode, params GameObject[] objs) {
		st07_input_01 lk = Make("Lock", Vector3.zero).AddComponent<st07_input_01>();
		Set(lk, "mode", mode);
		Set(lk, "input_objs", objs);
		return lk;
	}

	/// <summary>Logs each named UnityEvent of target as its letter.</summary>
	static List<string> Log(object target, params (string field, string letter)[] events) {
		List<string> log = new List<string>();
		foreach ((string field, string letter) in events) {
			Get<UnityEvent>(target, field).AddListener(() => log.Add(letter));
		}
		return log;
	}

	static IEnumerator Then(IEnumerator inner, bool[] done) {
		yield return inner;
		done[0] = true;
	}

	#region 13. Cycling locks

	[Fact]
	public void Lock01_TapsCycleWrapAndAutocheck() {
		MainCamera();
		Make("Audio", Vector3.zero).AddComponent<AudioController>();
		GameObject a = Box("A", new Vector3(-1f, 0f, 0f)), b = Box("B", new Vector3(1f, 0f, 0f));
		SpriteRenderer sa = a.AddComponent<SpriteRenderer>();
		b.AddComponent<SpriteRenderer>();
		st07_input_01 lk = Lock01(st07_input_01.Mode.Color, a, b);
		Set(lk, "change_color", new[] { Color.red, Color.green, Color.blue });
		lk.input_max = 3;
		lk.answer_text = "01";
		lk.autocheck = true;
		int[] clear = Count(lk, "clear");
		// Each element's tap reaches the lock as the scene joins it, through a UnityEventTrigger.
		Get<UnityEvent>(a.AddComponent<UnityEventTrigger>(), "On_Press").AddListener(() => lk.ToggleInput(0));
		Get<UnityEvent>(b.AddComponent<UnityEventTrigger>(), "On_Press").AddListener(() => lk.ToggleInput(1));
		EngineHost.Frame();

		Tap(Px(-1f, 0f));
		Assert.Equal(Color.green, sa.color);
		Tap(Px(-1f, 0f));
		Assert.Equal(Color.blue, sa.color);
		// input_max 3 wraps the third step to 0; mismatches on the way fire nothing.
		Tap(Px(-1f, 0f));
		Assert.Equal(Color.red, sa.color);
		Assert.Equal(0, clear[0]);
		Tap(Px(1f, 0f));
		Assert.Equal(1, clear[0]);
		Assert.Contains("Play st01_input", AudioController.history);

		// Solved: the colliders are off, so taps no longer reach the lock.
		Assert.False(a.GetComponent<Collider>().enabled);
		Tap(Px(-1f, 0f));
		Assert.Equal(new[] { 0, 1 }, lk.input_num);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void Lock02_CodesAndWrongPush() {
		Make("Audio", Vector3.zero).AddComponent<AudioController>();
		GameObject a = Box("A", Vector3.zero), b = Box("B", Vector3.zero);
		st07_input_02 lk = Make("Lock", Vector3.zero).AddComponent<st07_input_02>();
		Vector3[] at = { Vector3.zero, new Vector3(0f, 1f, 0f), new Vector3(0f, 2f, 0f) };
		Set(lk, "mode", st07_input_02.Mode.Position);
		Set(lk, "input_objs", new[] { a, b });
		Set(lk, "change_transform", at);
		lk.input_max = 3;
		lk.answer_text = "12";
		int[] clear = Count(lk, "clear");
		string seen = null;
		Get<UnityEvent>(lk, "faild").AddListener(() => seen = string.Concat(lk.input_num) + a.transform.localPosition);
		EngineHost.Frame();

		lk.ToggleInput(0);
		lk.ToggleInput(1);
		Assert.Equal(at[1], a.transform.localPosition);
		// 100 checks: a wrong answer does nothing there.
		lk.ToggleInput(100);
		Assert.Null(seen);
		// A wrong push resets every value and position before faild runs.
		lk.ToggleCheckPush();
		Assert.Equal("00" + at[0], seen);
		Assert.Equal(at[0], b.transform.localPosition);

		// 101 resets as well.
		lk.ToggleInput(0);
		lk.ToggleInput(101);
		Assert.Equal(new[] { 0, 0 }, lk.input_num);
		Assert.Equal(at[0], a.transform.localPosition);

		lk.ToggleInput(0);
		lk.ToggleInput(1);
		lk.ToggleInput(1);
		Assert.Equal(0, clear[0]);
		lk.ToggleInput(100);
		Assert.Equal(1, clear[0]);
		Assert.False(b.GetComponent<Collider>().enabled);
		Assert.Contains("Play st02_input", AudioController.history);
	}

	[Fact]
	public void Lock_SpriteAndRotationModes() {
		GameObject dial = Box("Dial", Vector3.zero);
		SpriteController sc = Sprites(dial, "n0", "n1");
		st07_input_01 sl = Lock01(st07_input_01.Mode.Sprite, dial);
		sl.input_max = 2;

		GameObject knob = Box("Knob", Vector3.zero);
		st07_input_01 rl = Lock01(st07_input_01.Mode.Rotation, knob);
		Vector3 turn = new Vector3(0f, 0f, 90f);
		Set(rl, "change_transform", new[] { Vector3.zero, turn, turn * 2f });
		rl.input_max = 3;

		GameObject dial2 = Box("Dial2", Vector3.zero);
		SpriteController sc2 = Sprites(dial2, "n0", "n1");
		st07_input_02 sl2 = Make("Lock2", Vector3.zero).AddComponent<st07_input_02>();
		Set(sl2, "mode", st07_input_02.Mode.Sprite);
		Set(sl2, "input_objs", new[] { dial2 });
		sl2.input_max = 2;
		sl2.answer_text = "0";
		EngineHost.Frame();

		sl.ToggleInput(0);
		Assert.Equal("n1", sc.GetNowSprite());
		sl.ToggleInput(0);
		Assert.Equal("n0", sc.GetNowSprite());
		sl.ToggleInput(0);
		sl.ToggleInput(101);
		Assert.Equal("n0", sc.GetNowSprite());
		// A wrong push resets the sprites with the values.
		sl2.ToggleInput(0);
		sl2.ToggleCheckPush();
		Assert.Equal("n0", sc2.GetNowSprite());

		rl.ToggleInput(0);
		Assert.Equal(turn, knob.transform.localEulerAngles);
		rl.TenkeyReset();
		Assert.Equal(Vector3.zero, knob.transform.localEulerAngles);
		Assert.Equal(0, rl.input_num[0]);
	}

	#endregion

	#region 14. Tenkey

	[Fact]
	public void Tenkey_MarkersAutocheckAndManualCheck() {
		st08_tenkey tk = Make("Tenkey", Vector3.zero).AddComponent<st08_tenkey>();
		SpriteRenderer[] marks = new SpriteRenderer[3];
		tk.display_num = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			tk.display_num[i] = Make("Mark" + i, Vector3.zero);
			marks[i] = tk.display_num[i].AddComponent<SpriteRenderer>();
			marks[i].enabled = false;
		}
		tk.input_max = 3;
		tk.answer_text = "123";
		tk.autocheck = true;
		int[] clear = Count(tk, "clear"), faild = Count(tk, "faild");
		Func<string> shown = () => string.Concat(marks.Select(m => m.enabled ? "x" : "-"));

		// One marker per digit entered.
		tk.TenkeyInput(4);
		Assert.Equal("x--", shown());
		// Full and wrong: autocheck fails and clears the entry.
		tk.TenkeyInput(5);
		tk.TenkeyInput(6);
		Assert.Equal(1, faild[0]);
		Assert.Equal(string.Empty, tk.input_text);
		Assert.Equal("---", shown());

		tk.TenkeyInput(1);
		tk.TenkeyInput(2);
		tk.TenkeyInput(3);
		Assert.Equal(1, clear[0]);
		// A digit past input_max is dropped (autocheck runs again: a second clear).
		tk.TenkeyInput(9);
		Assert.Equal("123", tk.input_text);

		// Without autocheck: only 100 checks, and a wrong entry stays until 101.
		tk.autocheck = false;
		tk.TenkeyInput(101);
		tk.TenkeyInput(7);
		tk.TenkeyInput(8);
		tk.TenkeyInput(9);
		Assert.Equal(1, faild[0]);
		tk.TenkeyInput(100);
		Assert.Equal(2, faild[0]);
		Assert.Equal("789", tk.input_text);
		Assert.Equal("xxx", shown());
		tk.TenkeyInput(101);
		Assert.Equal(0, tk.input_cnt);
		Assert.Equal("---", shown());
		tk.TenkeyInput(1);
		tk.TenkeyInput(2);
		tk.TenkeyInput(3);
		tk.TenkeyInput(100);
		Assert.Equal(3, clear[0]);
	}

	#endregion

	#region 15. Fades and effects

	[Fact]
	public void UI_Fade_OnEachRenderer() {
		Color none = new Color(1f, 1f, 1f, 0f);
		foreach (Type kind in new[] { typeof(SpriteRenderer), typeof(UISprite), typeof(UI2DSprite) }) {
			// Inactive until Init, as the fade objects start in the scene.
			GameObject go = Make("Fade", Vector3.zero);
			go.SetActive(false);
			Component r = go.AddComponent(kind);
			Func<Color> tint = () => r is SpriteRenderer sr ? sr.color : ((UIWidget)r).color;
			Collider2D col = go.AddComponent<Collider2D>();
			col.enabled = false;
			ImageFade f = go.AddComponent<ImageFade>();
			f.start_color = none;
			f.end_color = Color.white;
			UI_Fade ui = Make("UI", Vector3.zero).AddComponent<UI_Fade>();
			ui.obj = go;
			ui.Init();

			// Taps are blocked while it fades in, then let through.
			ui.StartCoroutine(ui.FadeIn(0.5f));
			Assert.True(col.enabled);
			EngineHost.Run(0.25f);
			Assert.InRange(tint().a, 0.3f, 0.7f);
			EngineHost.Run(0.3f);
			Assert.Equal(Color.white, tint());
			Assert.False(col.enabled);

			// Fading out leaves the collider on.
			ui.StartCoroutine(ui.FadeOut(0.5f));
			EngineHost.Run(0.6f);
			Assert.Equal(none, tint());
			Assert.True(col.enabled);
			ui.FadeReset();
			Assert.Equal(Color.white, tint());
		}
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void UI_Color_TintAndReturn_GameoverTweenEnd() {
		Color orange = new Color(1f, 0.5f, 0f);
		GameObject btn = Make("Btn", Vector3.zero);
		UI2DSprite sp = btn.AddComponent<UI2DSprite>();
		sp.color = orange;
		btn.AddComponent<TweenColor>();
		Collider2D col = btn.AddComponent<Collider2D>();
		col.enabled = false;
		UI_Color uc = Make("UC", Vector3.zero).AddComponent<UI_Color>();
		uc.obj = btn;
		uc.change_color = Color.red;
		uc.Init();

		uc.StartCoroutine(uc.ColorChange(0.5f));
		Assert.True(col.enabled);
		EngineHost.Run(0.6f);
		Assert.Equal(Color.red, sp.color);
		Assert.False(col.enabled);
		uc.StartCoroutine(uc.ColorReturn(0.5f));
		Assert.True(col.enabled);
		EngineHost.Run(0.6f);
		Assert.Equal(orange, sp.color);
		Assert.False(col.enabled);

		// The game-over tween's end shows the buttons.
		UI_Gameover go = Make("Gameover", Vector3.zero).AddComponent<UI_Gameover>();
		go.btn_frame = Make("Frame", Vector3.zero);
		go.btn_frame.SetActive(false);
		go.TweenEnd();
		Assert.True(go.btn_frame.activeSelf);
	}

	[Fact]
	public void ShakeScreen_LoopsThenEndsAfterAPass() {
		GameObject cam = Make("Cam", new Vector3(1f, 0f, 0f));
		ShakeScreen sh = cam.AddComponent<ShakeScreen>();
		sh.shake_position = new Vector3(0f, 0.2f, 0f);
		EngineHost.Frame();
		TweenPosition tw = cam.GetComponent<TweenPosition>();
		bool[] done = new bool[1];
		sh.StartCoroutine(Then(sh.ShakeStart(0.5f, 0.2f), done));

		// Passes of 0.2 s repeat for the 0.5 s, swinging between the rest point and rest + shake.
		List<float> ys = new List<float>();
		for (int i = 0; i < 14; i++) {
			EngineHost.Frame();
			ys.Add(cam.transform.localPosition.y);
			Assert.Equal(1f, cam.transform.localPosition.x, 4);
		}
		Assert.True(ys.Max() > 0.15f && ys.Min() < 0.05f);
		Assert.True(tw.enabled);
		Assert.False(done[0]);

		// Then the current pass finishes, and the shake ends only once the tween is off.
		for (int i = 0; i < 10 && !done[0]; i++) {
			EngineHost.Frame();
		}
		Assert.True(done[0]);
		Assert.False(tw.enabled);
		Assert.Equal(new Vector3(1f, 0f, 0f), cam.transform.localPosition);
		Assert.Empty(EngineHost.exceptions);
	}

	#endregion

	#region 16. Switchers

	[Fact]
	public void SpriteAndTextureControllers_ByNameAndNumber() {
		GameObject go = Make("Photo", Vector3.zero);
		SpriteController sc = Sprites(go, "p0", "p1", "p2");
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		sc.Change("p1");
		Assert.Equal(1, sc.GetNowSpriteNum());
		// Names match exactly; a miss keeps the sprite.
		sc.Change("P2");
		Assert.Same(sc.sprites[1], sr.sprite);
		sc.ChangeNum(2);
		Assert.Equal("p2", sc.GetNowSprite());
		sr.sprite = new Sprite { name = "other" };
		Assert.Equal(-1, sc.GetNowSpriteNum());

		GameObject wall = Make("Wall", Vector3.zero);
		wall.SetActive(false);
		TextureController tc = wall.AddComponent<TextureController>();
		Material m = new Material();
		Set(tc, "unity_material", m);
		tc.textures.Add(new Texture { name = "t0" });
		tc.textures.Add(new Texture { name = "t1" });
		wall.SetActive(true);
		tc.Change("t1");
		Assert.Same(tc.textures[1], m.mainTexture);
		tc.Change("t9");
		Assert.Equal(1, tc.GetNowTextureNum());
		tc.ChangeNum(0);
		Assert.Equal("t0", tc.GetNowTexture());
		m.mainTexture = new Texture { name = "other" };
		Assert.Equal(-1, tc.GetNowTextureNum());
	}

	[Fact]
	public void ToggleRotation_StepsWrapAndAnimate() {
		Vector3 q = new Vector3(0f, 0f, 90f);
		GameObject dial = Make("Dial", Vector3.zero);
		ToggleRotation tr = dial.AddComponent<ToggleRotation>();
		Set(tr, "change_rotation", new[] { Vector3.zero, q, q * 2f });
		tr.Change_Rotation();
		Assert.Equal(q, dial.transform.localEulerAngles);
		tr.Change_Rotation();
		tr.Change_Rotation();
		Assert.Equal(0, tr.roll_state);
		Assert.Equal(Vector3.zero, dial.transform.localEulerAngles);
		// With a target, the target turns instead.
		tr.target_object = Make("Hand", Vector3.zero);
		tr.Change_Rotation();
		Assert.Equal(q, tr.target_object.transform.localEulerAngles);
		Assert.Equal(Vector3.zero, dial.transform.localEulerAngles);

		GameObject btn = Box("Btn", Vector3.zero), knob = Make("Knob", Vector3.zero);
		knob.AddComponent<TweenRotation>().duration = 0.3f;
		Collider col = btn.GetComponent<Collider>();
		ToggleRotation_Anime ta = btn.AddComponent<ToggleRotation_Anime>();
		ta.target_object = knob;
		Set(ta, "change_rotation", new[] { Vector3.zero, q });
		ta.Change_Rotation();
		// No taps while it turns.
		Assert.False(col.enabled);
		EngineHost.Run(0.4f);
		Assert.Equal(q, knob.transform.localEulerAngles);
		Assert.True(col.enabled);
		// The wrap to 0 starts from the live angles, not the last preset.
		knob.transform.localEulerAngles = q / 2f;
		ta.Change_Rotation();
		Assert.Equal(q / 2f, knob.transform.localEulerAngles);
		EngineHost.Run(0.4f);
		Assert.Equal(Vector3.zero, knob.transform.localEulerAngles);
		Assert.True(col.enabled);
		Assert.Empty(EngineHost.exceptions);
	}

	#endregion

	#region 17. Pointer and sensors

	[Fact]
	public void EventTriggerAndPushColor_TapAndDragOff() {
		MainCamera();
		GameObject go = Box("Btn", Vector3.zero);
		UnityEventTrigger t = go.AddComponent<UnityEventTrigger>();
		PushColor pc = go.AddComponent<PushColor>();
		pc.sprt = go.GetComponent<SpriteRenderer>();
		pc.push_color = Color.gray;
		List<string> log = Log(t, ("On_Press", "P"), ("On_Hold", "H"), ("On_Release", "R"), ("On_Exit", "E"));

		Tap(Centre);
		Assert.Equal("PHR", string.Concat(log));
		Assert.Equal(Color.white, pc.sprt.color);

		// Dragged off while pressed: Exit and the colour back, but Hold goes on until release.
		log.Clear();
		EngineHost.SetMouse(Centre, true);
		EngineHost.Frame();
		Assert.Equal(Color.gray, pc.sprt.color);
		EngineHost.SetMouse(Px(3f, 0f), true);
		EngineHost.Frame();
		Assert.Equal(Color.white, pc.sprt.color);
		EngineHost.SetMouse(Px(3f, 0f), false);
		EngineHost.Frame();
		Assert.Equal("PHEHR", string.Concat(log));
	}

	[Fact]
	public void Scrub_DragOverTouchFadesWithDummies() {
		MainCamera();
		// A "Touch" area behind a small scrub sprite.
		GameObject area = Box("Area", new Vector3(0f, 0f, 1f));
		area.GetComponent<Collider>().size = new Vector3(6f, 8f, 1f);
		GameObject dirt = Box("Dirt", Vector3.zero);
		dirt.GetComponent<Collider>().size = new Vector3(0.2f, 0.2f, 1f);
		SpriteRenderer sr = dirt.AddComponent<SpriteRenderer>();
		SpriteRenderer dummy = Make("Dummy", Vector3.zero).AddComponent<SpriteRenderer>();
		dummy.color = new Color(1f, 0f, 0f, 0.3f);
		dirt.AddComponent<Scrub>().dummys = new[] { dummy };

		// Not over a "Touch" collider, or within 50 px: nothing fades.
		Drag(Centre, Px(-2f, 0f));
		area.tag = "Touch";
		Drag(Centre, Centre + new Vector3(40f, 0f, 0f));
		Assert.Equal(1f, sr.color.a);

		// Each way past 50 px fades the sprite; the dummy takes its alpha.
		foreach (Vector3 to in new[] { Px(2f, 0f), Px(-2f, 0f), Px(0f, 2f), Px(0f, -2f) }) {
			float a = sr.color.a;
			Drag(Centre, to);
			Assert.InRange(sr.color.a, 0.1f * a, 0.95f * a);
			Assert.Equal(new Color(1f, 0f, 0f, sr.color.a), dummy.color);
		}
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void SpriteDrugScrollsAndTouchEffectBursts() {
		Camera cam = MainCamera();
		GameObject belt = Box("Belt", Vector3.zero);
		belt.GetComponent<Collider>().size = new Vector3(4f, 4f, 1f);
		Material m = new Material();
		m.SetTextureOffset("_MainTex", new Vector2(0f, 0.2f));
		belt.AddComponent<SpriteRenderer>().sharedMaterial = m;
		belt.AddComponent<SpriteDrug>();
		ParticleSystem ps = Make("Fx", Vector3.zero).AddComponent<ParticleSystem>();
		TouchEffect te = Make("TE", Vector3.zero).AddComponent<TouchEffect>();
		te.camera = cam;
		te.effect = ps.gameObject;

		// 500 px up from the press: 0.2 - 0.35, wrapped into 0..1.
		Drag(Px(1f, 0f), Px(1f, 0f) + new Vector3(0f, 500f, 0f));
		Assert.Equal(0.85f, m.GetTextureOffset("_MainTex").y, 3);
		// The effect jumps to the press point and restarts once per press.
		Assert.Equal(1f, ps.transform.position.x, 3);
		Assert.Equal(0f, ps.transform.position.y, 3);
		Assert.Equal(1, ps.clear_count);
		Assert.Equal(1, ps.play_count);
		Assert.Empty(EngineHost.exceptions);
	}

	static Touch T(float x, TouchPhase phase) {
		return new Touch { position = new Vector2(x, 0f), phase = phase };
	}

	[Fact]
	public void Pinch_SpreadSetsZoom() {
		Pinch p = Make("Pinch", Vector3.zero).AddComponent<Pinch>();
		Action<Touch[]> step = ts => { EngineHost.SetTouches(ts); EngineHost.Frame(); };
		step(new[] { T(100f, TouchPhase.Began), T(200f, TouchPhase.Began) });
		// 250 px wider than at the start: +0.5.
		step(new[] { T(100f, TouchPhase.Moved), T(450f, TouchPhase.Moved) });
		Assert.Equal(0.5f, p.zoom_value, 4);
		// Still measured from the start, and held to -1..1.
		step(new[] { T(0f, TouchPhase.Moved), T(1000f, TouchPhase.Moved) });
		Assert.Equal(1f, p.zoom_value);
		step(new[] { T(100f, TouchPhase.Moved), T(150f, TouchPhase.Moved) });
		Assert.Equal(-0.1f, p.zoom_value, 4);
		// Both fingers must move; one finger does nothing.
		step(new[] { T(100f, TouchPhase.Stationary), T(500f, TouchPhase.Moved) });
		step(new[] { T(100f, TouchPhase.Moved) });
		Assert.Equal(-0.1f, p.zoom_value, 4);
		step(new[] { T(100f, TouchPhase.Ended), T(150f, TouchPhase.Moved) });
		Assert.Equal(0f, p.zoom_value);
	}

	[Fact]
	public void Shake_TiltPastBothWaysCounts() {
		Shake s = Make("Shake", Vector3.zero).AddComponent<Shake>();
		s.sensitivity = 0.5f;
		s.shake_max = 2;
		int[] shook = Count(s, "shake_event"), clear = Count(s, "clear_event");
		Action<float> tilt = x => { EngineHost.SetAcceleration(new Vector3(x, 0f, 0f)); EngineHost.Frame(); };

		// Back first, then forward and back, held over frames: one shake.
		tilt(-0.8f);
		tilt(0.8f);
		tilt(0.8f);
		tilt(-0.8f);
		tilt(-0.8f);
		Assert.Equal(1, s.shake_cnt);
		Assert.Equal(1, shook[0]);
		// Forward within the sensitivity does not arm it.
		tilt(0.3f);
		tilt(-0.8f);
		Assert.Equal(1, s.shake_cnt);
		tilt(0.8f);
		tilt(-0.8f);
		Assert.Equal(1, clear[0]);
		// Cleared: no more counting.
		tilt(0.8f);
		tilt(-0.8f);
		Assert.Equal(2, s.shake_cnt);
		Assert.Equal(1, clear[0]);
	}

	#endregion

	#region 18. UnityPhysicsTrigger

	[Fact]
	public void PhysicsTrigger_TracksOneTargetAtATime() {
		GameObject zone = Box("Zone", Vector3.zero);
		zone.GetComponent<Collider>().isTrigger = true;
		UnityPhysicsTrigger pt = zone.AddComponent<UnityPhysicsTrigger>();
		GameObject ball = Box("Ball", new Vector3(5f, 0f, 0f)), cube = Box("Cube", new Vector3(-5f, 0f, 0f));
		GameObject rock = Box("Rock", new Vector3(0f, 5f, 0f));
		Set(pt, "target", new List<GameObject> { ball, cube });
		List<string> log = Log(pt, ("Enter_Event", "E"), ("Stay_Event", "S"), ("Exit_Event", "X"));

		// Not a target: nothing.
		rock.transform.position = Vector3.zero;
		EngineHost.Frame();
		EngineHost.Frame();
		Assert.Empty(log);

		ball.transform.position = Vector3.zero;
		EngineHost.Frame();
		EngineHost.Frame();
		ball.transform.position = new Vector3(5f, 0f, 0f);
		EngineHost.Frame();
		Assert.Equal("ESX", string.Concat(log));

		// While the ball is tracked, the cube neither enters nor exits.
		ball.transform.position = Vector3.zero;
		EngineHost.Frame();
		cube.transform.position = Vector3.zero;
		EngineHost.Frame();
		cube.transform.position = new Vector3(-5f, 0f, 0f);
		EngineHost.Frame();
		// Stay runs for the tracked ball each frame.
		Assert.Equal("ESXESS", string.Concat(log));
		ball.transform.position = new Vector3(5f, 0f, 0f);
		EngineHost.Frame();
		cube.transform.position = Vector3.zero;
		EngineHost.Frame();
		// The ball's exit frees the slot for the cube.
		Assert.Equal("ESXESSXE", string.Concat(log));
	}

	[Fact]
	public void PhysicsTrigger_CollisionWithRigidbody() {
		UnityPhysicsTrigger pt = Box("Pad", Vector3.zero).AddComponent<UnityPhysicsTrigger>();
		GameObject ball = Box("Ball", new Vector3(5f, 0f, 0f));
		ball.AddComponent<Rigidbody>();
		Set(pt, "target", new List<GameObject> { ball });
		List<string> log = Log(pt, ("Enter_Event", "E"), ("Stay_Event", "S"), ("Exit_Event", "X"));

		ball.transform.position = Vector3.zero;
		EngineHost.Frame();
		EngineHost.Frame();
		ball.transform.position = new Vector3(5f, 0f, 0f);
		EngineHost.Frame();
		// The exit frees the slot: it can enter again.
		ball.transform.position = Vector3.zero;
		EngineHost.Frame();
		Assert.Equal("ESXE", string.Concat(log));
	}

	#endregion
}
