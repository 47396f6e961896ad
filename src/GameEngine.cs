using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of every scene controller. It owns the scene's managers and gives the common commands:
/// close-ups, texts, items, fades and scene moves.
/// </summary>
public class GameEngine : MonoBehaviour {

	public static int stage_num;

	public ScreenManager screen;
	public UpscreenManager up_screen;
	public ItemManager item;
	public UIManager ui;

	/// <summary>Holds the UI Camera.</summary>
	public GameObject ui_camera;

	public BtnState btn = new BtnState ();

	public bool ads_limiter;

	/// <summary>"Category,num" to text, read from Resources/Text/(scene name).</summary>
	Dictionary<string, string> text_data = new Dictionary<string, string> ();

//--------------Awake()--------------
	protected virtual void Awake () {
		// stage_num is set first, since UI_Menu.Init reads it in ui.InitUI.
		string scene_name = SceneManager.GetActiveScene ().name;
		int num;
		if (scene_name == "Opening") {
			stage_num = 0;
		} else if (scene_name.StartsWith ("Stage") && int.TryParse (scene_name.Substring (5), out num)) {
			stage_num = num;
		}
		LoadText (scene_name);
		screen.InitScreen ();
		up_screen.InitUpscreen ();
		item.InitItem ();
		ui.InitUI ();
	}

	void LoadText(string scene_name) {
		TextAsset asset = Resources.Load<TextAsset> ("Text/" + scene_name);
		if (asset == null) {
			return;
		}
		foreach (string line in asset.text.Split ('\n')) {
			string[] cols = line.TrimEnd ('\r').Split (new char[] { ',' }, 3);
			if (cols.Length == 3) {
				text_data [cols [0] + "," + cols [1]] = cols [2];
			}
		}
	}

//--------------Upscreen--------------
	public void UpscreenShow(string upscreen_name, string se = "") {
		if (se != "") {
			AudioController.Play (se);
		}
		up_screen.blocker.SetActive (true);
		up_screen.Show (upscreen_name);
	}

	public void UpscreenClose() {
		TextClose ();
		up_screen.Close ();
		up_screen.blocker.SetActive (false);
	}

	/// <summary>
	/// The toolbar's Back button. With no text open, it first steps back through the close-ups;
	/// then BackBtnAction (GameManager and its overrides) runs.
	/// </summary>
	public void BackBtn() {
		if (!ui.text.obj.activeSelf && up_screen.now_up != string.Empty) {
			if (up_screen.up_data.Count > 1) {
				up_screen.Back ();
			} else {
				UpscreenClose ();
			}
		}
		SendMessage ("BackBtnAction");
	}

//--------------Text--------------
	public void TextShow(string category, int num) {
		string str;
		if (!text_data.TryGetValue (category + "," + num, out str)) {
			str = string.Empty;
		}
		ui.text.obj.SetActive (true);
		ui.text.label.text = str;
		ui.text.text_completed = true;
		// Every shown text is kept in the back log, one line each.
		if (string.IsNullOrEmpty (ui.log.label_log.text)) {
			ui.log.label_log.text = str;
		} else {
			ui.log.label_log.text += "\n" + str;
		}
	}

	public void TextClose() {
		ui.text.obj.SetActive (false);
	}

//--------------Item--------------
	public void ItemGet(string item_name, bool use = true) {
		item.ItemEnable (item_name, use);
	}

	public void ItemUse(string item_name) {
		item.ItemDisable (item_name);
	}

	/// <summary>
	/// An item slot was tapped. When the slot turns to "_up", the item's close-up is shown.
	/// </summary>
	public void ItemBtn(int slot) {
		item.ChangeItemState (slot);
		string item_name = item.box_state [slot];
		if (item.item_state.EndsWith ("_up") && up_screen.now_up != item_name) {
			UpscreenShow (item_name, "upscreen");
		}
	}

//--------------Blockers--------------
	public void EventMode(bool on) {
		up_screen.limiter.SetActive (on);
	}

	public void ScreenActive(bool on) {
		screen.blocker.SetActive (!on);
	}

//--------------Fade / Scene--------------
	public IEnumerator MainFadeIn(float t) {
		// The black cover fades away and then lets taps through.
		yield return StartCoroutine (ui.fade.FadeOut (t));
		ui.fade.col2d.enabled = false;
	}

	public IEnumerator MainFadeOut(float t) {
		yield return StartCoroutine (ui.fade.FadeIn (t));
	}

	public IEnumerator SceneMove(string scene_name) {
		yield return StartCoroutine (MainFadeOut (1f));
		SceneManager.LoadScene (scene_name);
	}

	public IEnumerator StageClear() {
		ui.clear.obj.SetActive (true);
		// The toolbar fades out with its banners (GameManager.ToolbarFadeOut).
		StartCoroutine ("ToolbarFadeOut", 0.5f);
		yield return new WaitForSeconds (2f);
		yield return StartCoroutine (SceneMove ("Stage" + (stage_num + 1).ToString ("00")));
	}
}
