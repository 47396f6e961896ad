using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Top and bottom toolbars, the location label and the move buttons of each screen.
/// </summary>
public class UI_Toolbar : MonoBehaviour {

	public UI_Fade top;
	public UI_Fade bottom;

	public UILabel location;

	/// <summary>
	/// One holder per screen index, holding that room's left/right/center buttons.
	/// </summary>
	public List<GameObject> btn_move = new List<GameObject> ();

	public void Init() {
		// Both toolbars stay hidden until ToolbarFadeIn.
		top.Init ();
		bottom.Init ();
		top.obj.SetActive (false);
		bottom.obj.SetActive (false);
	}

	public void ChangeLocationLabel(string location_name) {
		location.text = location_name;
	}

	public void ChangeBtnMove(int screen) {
		for (int i = 0; i < btn_move.Count; i++) {
			if (btn_move [i] != null) {
				btn_move [i].SetActive (i == screen);
			}
		}
	}
}
