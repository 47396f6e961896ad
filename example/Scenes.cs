// The example's scene parts: what each scene holds beyond the common rooms, close-ups and UI
// (SceneBuilder.cs). Codes and their clues: the record sings the safe code (213), the diary and the
// photo's back give the door code (2031), the repaired diary and the plate the keypad code (0419).
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public partial class SceneBuilder {

	void Opening() {
		Opening op = (Opening)gm;
		op.opening_hero = Pic(Child(rooms[0].transform, "Opening_Hero", -0.8f, -0.5f, -0.2f, false), "the hero");
		op.opening_bba = Pic(Child(rooms[0].transform, "Opening_Bba", 0.8f, -0.5f, -0.2f, false), "an old woman");
		Watch("hero", op.opening_hero);
		Watch("old woman", op.opening_bba);
	}

	void Stage07() {
		Manager07 m = (Manager07)gm;
		// The handle is screwed onto the cellar box (a tap opens the box, the driver lies inside);
		// the attic cabinet has an empty hole and its lid opens only once a handle is fixed.
		Transform box = ups["Sc00_Box"].transform, cab = ups["Sc06_Cabinet_02"].transform;
		m.obj_handle = new[] { Handle(box, "Sc00_Handle", "a handle, screwed on", true), Handle(cab, "Sc06_Handle", "a handle, screwed on", false) };
		m.obj_sethandle = new[] { Handle(box, "St07_Handle_01", "a loose handle in the hole", false), Handle(cab, "St07_Handle_02", "a loose handle in the hole", false) };
		m.obj_hole = new[] { Handle(box, "St07_Hole_01", "an empty screw hole", false), Handle(cab, "St07_Hole_02", "an empty screw hole", true) };
		m.obj_top = new[] { up.sc00_box_top[1], up.sc06_cabinet02_door[1] };
		foreach (GameObject lid in m.obj_top) {
			lid.GetComponent<Collider>().enabled = false;
		}
		m.obj_driver = Pic(Box(up.sc00_box_top[0].transform, "St07_Driver", -0.5f, -0.3f, 0.8f, 0.4f, -0.1f), "a screwdriver");
		m.obj_record = Pic(Box(up.sc06_cabinet02_door[0].transform, "St07_Record", 0, -0.2f, 0.8f, 0.8f, -0.1f), "a record");
		// The gramophone in the living room.
		Box(rooms[2].transform, "St07_Gramophone", 0.3f, -0.5f, 1, 1, -0.1f);
		Transform gram = Up("St07_Gramophone", "a gramophone").transform;
		m.obj_setrecord = new[] {
			Pic(Child(gram, "St07_Record_Song", 0, 1.6f, -0.1f, false), "the record sings: \"two, one, three\""),
			Pic(Box(gram, "St07_SetRecord", 0, -0.3f, 1.6f, 1.2f, -0.1f), "a record on the turntable"),
		};
		m.obj_setrecord[1].GetComponent<SpriteRenderer>().enabled = false;
		// The safe: a three-dial lock; behind it the door pair, the key inside.
		Transform safe = ups["Sc00_Safe"].transform;
		m.obj_safe_door = Child(safe, "Sc00_Safe_Door", 0, 0, 0, false);
		foreach (GameObject door in up.sc00_safe_top) {
			door.transform.SetParent(m.obj_safe_door.transform, false);
		}
		m.obj_key = Pic(Box(up.sc00_safe_top[0].transform, "St07_Key", 0.5f, 0, 0.5f, 0.5f, -0.1f), "a small key");
		m.safe_input = Pic(Child(safe, "St07_SafeLock", 0, 0, -0.2f), "a safe with a dial lock");
		st07_input_01 safe_lock = m.safe_input.AddComponent<st07_input_01>();
		Lock(safe_lock, Dials(m.safe_input.transform, "St07_Dial_", null, 3, 5, safe_lock.ToggleInput), "213", 5, m.InputClear01);
		// The diary in the study is taken, so its room object carries the stage's name.
		m.obj_diary = rooms[5].transform.Find("Sc05_Diary").gameObject;
		m.obj_diary.name = "St07_Diary";
		Transform diary = Up("item_diary_01", "a diary", common).transform;
		m.obj_diary_lock = Pic(Box(diary, "St07_Diary_Lock", 0.9f, 0, 0.5f, 0.6f, -0.2f), "a small lock");
		m.obj_up_diary = Box(diary, "Up_Diary_01", 0, 0, 2.4f, 2.4f, -0.1f);
		m.obj_up_diary.GetComponent<Collider>().enabled = false;
		Up("St07_DiaryOpen", "diary: \"The door opens to our children's ages. I wrote them on the back of our photo.\"");
		m.obj_photo = Box(rooms[3].transform, "St07_Photo", 0.8f, 1.2f, 0.6f, 0.6f, -0.1f);
		m.obj_up_photo = Photo();
		foreach (string item in new[] { "item_driver_01 a screwdriver", "item_handle_01 a handle", "item_record_01 a record", "item_key_02 a small key" }) {
			string[] part = item.Split(' ', 2);
			Up(part[0], part[1], common);
		}
		// The corridor door: a four-dial lock, the open door and its frames.
		Transform gate = ups["Sc04_Door_Lock"].transform;
		m.door_input = Child(gate, "St07_DoorLock", 0, 0, -0.2f);
		st07_input_02 door_lock = m.door_input.AddComponent<st07_input_02>();
		Lock(door_lock, Dials(m.door_input.transform, "St07_DoorDial_", new[] { "Ken", "Mari", "Yuki", "Sora" }, 4, 4, door_lock.ToggleInput), "2031", 4, m.InputClear02);
		m.obj_dooropen = Pic(Box(gate, "St07_Door", 0, 0.3f, 2, 3, -0.3f, false), "the door, unlocked");
		string[] frames = { "the door swings open", "the door, half open", "the door, wide open", "daylight pours in" };
		m.obj_door = frames.Select((f, i) => Fading(Pic(Child(gate, "St07_Door_Frame_" + i, 0, 0.3f, -0.4f), f, 0), 0, 1, 1.5f).gameObject).ToArray();
		m.obj_lock_dummy = Enumerable.Range(0, 3).Select(i => Fading(Pic(Child(gate, "St07_Lock_Dummy_" + i, 0, -1.6f, -0.4f), null, 0), 0, 1, 1.5f).gameObject).ToArray();
	}

	void Stage08() {
		Manager08 m = (Manager08)gm;
		m.obj_up_photo = Photo();
		Box(Up("item_diary_01", "a diary", common).transform, "Up_Diary_01", 0, 0, 2.4f, 2.4f, -0.1f);
		Transform open = Up("St08_DiaryOpen", "diary: a page is torn out").transform;
		m.obj_up_diary = new[] {
			Box(open, "St08_Up_DiaryOpen_01", 0, 0, 2, 2.4f, -0.1f),
			Fading(Pic(Child(open, "St08_Up_DiaryOpen_02", 0, 0, -0.2f), "the page, repaired: \"04/19 - we planted the roses by the gate.\"", 0), 0, 1, 1.5f).gameObject,
		};
		m.obj_paper = Box(rooms[4].transform, "St08_Paper", 0.3f, -0.8f, 0.6f, 0.5f, -0.1f);
		m.obj_scoop = Pic(Box(up.sc02_shelf_door[0].transform, "St08_Scoop", -0.5f, -0.4f, 0.7f, 0.5f, -0.1f), "a scoop");
		Up("item_paper_01", "a scrap of paper", common);
		Up("item_scoop_01", "a scoop", common);
		Up("item_plate_01", "plate: \"The gate opens on the day the roses were planted.\"", common);
		// The garden: the gate with its keypad, the flowerbed hiding the plate, the lights.
		Transform garden = rooms[7].transform;
		m.obj_door = new[] { Fading(Pic(Child(garden, "St08_Gate_L", -0.6f, 0.5f, -0.05f), null), 1, 0, 2), Fading(Pic(Child(garden, "St08_Gate_R", 0.6f, 0.5f, -0.05f), null), 1, 0, 2) };
		m.obj_flower = new[] {
			Fading(Pic(Child(garden, "St08_Flowerbed", -1.2f, -1.6f, -0.2f), null), 1, 0, 1.5f).gameObject,
			Fading(Pic(Box(garden, "St08_Flower", -1.2f, -1.6f, 1.4f, 0.8f, -0.2f), null), 1, 0, 1.5f).gameObject,
		};
		m.obj_plate = Box(garden, "St08_Plate", -1.2f, -1.6f, 0.6f, 0.4f, -0.1f);
		m.obj_plate.GetComponent<Collider>().enabled = false;
		m.sunlight = Fading(Pic(Child(garden, "St08_Sunlight", 0, 2, -0.3f), null, 0), 0, 1, 2);
		m.sc07_light = Fading(Pic(Child(garden, "Sc07_Light", 0, 0, -0.5f), null, 0), 0, 1, 1.5f).gameObject;
		m.white_fade = Widget(Child(ui_root, "WhiteFade", 0, 0, -8, false), 1);
		Box(garden, "St08_Tenkey", 1.9f, 0.3f, 0.6f, 0.8f, -0.1f);
		Transform pad = Up("St08_Tenkey", "a keypad on the gate").transform;
		m.obj_btn_input = new GameObject[10];
		for (int n = 0; n < 10; n++) {
			int num = n;
			float x = n == 0 ? 0 : -0.9f + 0.9f * ((n - 1) % 3), y = n == 0 ? -1.2f : 1.2f - 0.8f * ((n - 1) / 3);
			m.obj_btn_input[n] = Press(Pic(Box(pad, "Tenkey_" + n, x, y, 0.7f, 0.6f, -0.1f), null), () => m.InputBtn(num));
		}
		st08_tenkey tenkey = m.st08_tenkey = pad.gameObject.AddComponent<st08_tenkey>();
		tenkey.tenkey_obj = m.obj_btn_input;
		tenkey.display_num = Enumerable.Range(0, 4).Select(i => Pic(Child(pad, "Tenkey_Display_" + i, -0.9f + 0.6f * i, 2.2f, -0.1f), "*")).ToArray();
		foreach (GameObject mark in tenkey.display_num) {
			mark.GetComponent<SpriteRenderer>().enabled = false;
		}
		tenkey.answer_text = "0419";
		tenkey.input_max = 4;
		tenkey.autocheck = true;
		Field<UnityEvent>(tenkey, "clear").AddListener(m.InputClear);
		Field<UnityEvent>(tenkey, "faild").AddListener(m.InputFaild);
		Watch("light", m.sc07_light);
		Watch("white", m.white_fade);
	}

	void Ending() {
		Ending e = (Ending)gm;
		e.credit_asobi = Fading(Widget(Child(ui_root, "Credit_Asobi", 0, 1, -0.5f), 0), 0, 1, 1);
		e.credit_staff = Fading(Widget(Child(ui_root, "Credit_Staff", 0, 1, -0.5f), 0), 0, 1, 1);
		e.result_obj = Child(ui_root, "Result", 0, 0, -4);
		Transform result = e.result_obj.transform;
		e.result_thanks = Fading(Widget(Child(result, "Result_Thanks", 0, 2.5f), 0), 0, 1, 1.5f);
		e.result_frame = Child(result, "Result_Frame", 0, 0, 0, false);
		Btn(e.result_frame.transform, "Btn_Review", 0, -0.5f, e.ReviewClose, 2.4f, 0.8f, -0.1f);
		e.social_frame = Child(result, "Social_Frame", 0, 0, 0, false);
		e.btn_frame = Child(e.social_frame.transform, "Btn_Frame", 0, -3);
		Btn(e.btn_frame.transform, "Btn_Result", -1.2f, 0, e.ResultClose, 2, 0.8f, -0.1f);
		e.btn_home = Child(e.btn_frame.transform, "Btn_Home", 1.2f, 0, -0.1f, false);
		Watch("credit: planning", e.credit_asobi.gameObject);
		Watch("credit: staff", e.credit_staff.gameObject);
		Watch("thanks", e.result_thanks.gameObject);
		Watch("result", e.result_frame);
		Watch("share", e.social_frame);
		Watch("home button", e.btn_home);
	}

	//--------------------------------Stage helpers--------------------------------
	/// <summary>A handle, hole or loose handle beside a close-up's lid, in front of it.</summary>
	static GameObject Handle(Transform closeup, string name, string caption, bool active) {
		return Pic(Box(closeup, name, 1.6f, 0.3f, 0.5f, 0.8f, -0.3f, active), caption);
	}

	/// <summary>The photo close-up (item_photo_01) whose Up_Photo_01 turns between front and back.</summary>
	SpriteController Photo() {
		Transform photo = Up("item_photo_01", null, common).transform;
		return Flip(Box(photo, "Up_Photo_01", 0, 0, 2, 2.6f, -0.1f), "photo: four children at the door", "photo, back: \"Sora 1, Ken 2, Yuki 3, Mari 0\"");
	}

	/// <summary>
	/// Lock dials in a row; a tap advances one (toggle). Each shows its value as a sprite named
	/// "label value" (or the value alone).
	/// </summary>
	static GameObject[] Dials(Transform parent, string prefix, string[] labels, int count, int max, System.Action<int> toggle) {
		GameObject[] dials = new GameObject[count];
		for (int i = 0; i < count; i++) {
			int dial = i;
			string label = labels == null ? string.Empty : labels[i] + " ";
			dials[i] = Press(Box(parent, prefix + i, -0.4f * (count - 1) + 0.8f * i, -1.8f, 0.6f, 0.6f, -0.1f), () => toggle(dial));
			Flip(dials[i], Enumerable.Range(0, max).Select(v => label + v).ToArray());
		}
		return dials;
	}

	/// <summary>Fills a st07_input_01/02 as the scene does: its dials, answer and clear event.</summary>
	static void Lock(MonoBehaviour input, GameObject[] dials, string answer, int max, UnityAction clear) {
		Field<object>(input, "input_objs", dials);
		Field<object>(input, "answer_text", answer);
		Field<object>(input, "input_max", max);
		Field<object>(input, "autocheck", true);
		Field<UnityEvent>(input, "clear").AddListener(clear);
	}
}
