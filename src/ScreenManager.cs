/*
 * Shows one screen at a time from screen_set by name. Moving swaps positions: the screen being
 * left takes the target's stored position, and the target moves to center_pos. InitScreen must run
 * first so that center_pos and now_screen are set.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenManager : MonoBehaviour {

	/// <summary>
	/// find the gameobject in inspextor must be set by dragging and droping childobject node.
	/// </summary>
	public List<GameObject> screen_set;

	/// <summary>
	/// it is for categorize every single stages
	/// </summary>
	public List<string> screen_name;

	/// <summary>
	/// This is the first screen's local position at init, so screen_set[0] must start in the
	/// visible spot.
	/// </summary>
	Vector3 center_pos {
		get;
		set;
	}

	public GameObject blocker;


	public int now_screen {
		get;
		set;
	}

	public int prev_screen {
		get;
		set;
	}


	//--------------------------------Function Field--------------------------------
	/// <summary>
	/// Inits the screen.
	/// </summary>
	public void InitScreen(){
		center_pos = screen_set[0].transform.localPosition;
		now_screen = 0;
	}

	/// <summary>
	/// Screens the move.
	/// </summary>
	/// <param name="stagename">Stagename.</param>
	public void ScreenMove(string stagename){
		// Names Screen_00 to Screen_15 map to indices 0 to 15. An unknown name leaves both
		// now_screen and prev_screen unchanged.
		switch (stagename) {
		case "Screen_00":
			prev_screen = now_screen;
			now_screen = 0;
			break;
		case "Screen_01":
			prev_screen = now_screen;
			now_screen = 1;
			break;
		case "Screen_02":
			prev_screen = now_screen;
			now_screen = 2;
			break;
		case "Screen_03":
			prev_screen = now_screen;
			now_screen = 3;
			break;
		case "Screen_04":
			prev_screen = now_screen;
			now_screen = 4;
			break;
		case "Screen_05":
			prev_screen = now_screen;
			now_screen = 5;
			break;
		case "Screen_06":
			prev_screen = now_screen;
			now_screen = 6;
			break;
		case "Screen_07":
			prev_screen = now_screen;
			now_screen = 7;
			break;
		case "Screen_08":
			prev_screen = now_screen;
			now_screen = 8;
			break;
		case "Screen_09":
			prev_screen = now_screen;
			now_screen = 9;
			break;
		case "Screen_10":
			prev_screen = now_screen;
			now_screen = 10;
			break;
		case "Screen_11":
			prev_screen = now_screen;
			now_screen = 11;
			break;
		case "Screen_12":
			prev_screen = now_screen;
			now_screen = 12;
			break;
		case "Screen_13":
			prev_screen = now_screen;
			now_screen = 13;
			break;
		case "Screen_14":
			prev_screen = now_screen;
			now_screen = 14;
			break;
		case "Screen_15":
			prev_screen = now_screen;
			now_screen = 15;
			break;
		default:
			break;
		}
		// For example, moving from screen 0 to screen 2 gives screen 0 screen 2's old position and
		// hides it, then centres screen 2 and shows it.
		Vector3 pos_ = screen_set[now_screen].transform.localPosition;
		screen_set[prev_screen].transform.localPosition = pos_;
		screen_set[prev_screen].SetActive (false);
		screen_set[now_screen].transform.localPosition = center_pos;
		screen_set[now_screen].SetActive (true);
	}
}
