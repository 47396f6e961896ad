/*
 * Manages a row of item slots. Each slot shows an item sprite, a selection marker and a collider.
 * The slot lists are parallel by index and built once by InitItem. Items go into the first free
 * slot and come out by name. ChangeItemState tracks which slot is selected and whether it is in
 * the use or up state; the result is exposed as item_state, a string like key_use.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour {

	/// <summary>
	/// This holds the slot selected last, or -1 when none is selected. It tells a repeat tap on the
	/// same slot from a tap on a different one.
	/// </summary>
	int pre_item_state = -1;

	public ItemSetting item_setting;

	public string item_state;

	public List<UISprite> item_sprite {
		get;
		set;
	}
	private List<GameObject> item_select {
		get;
		set;
	}
	public List<GameObject> item_box = new List<GameObject>();
	public List<string> box_state {
		get;
		set;
	}

	public void InitItem() {
		// Every item_box entry must have children named UseItem and ItemSelect and a Collider2D.
		// Each slot starts empty, with its box_state set to none.
		item_sprite = new List<UISprite> ();
		item_select = new List<GameObject> ();
		box_state = new List<string> ();
		for (int i = 0; i < item_box.Count; i++) {
			UISprite item = item_box[i].transform.Find ("UseItem").GetComponent<UISprite> ();
			GameObject sel = item_box[i].transform.Find ("ItemSelect").gameObject;
			item_sprite.Add(item);
			item_select.Add (sel);
			box_state.Add ("none");
			item_sprite [i].enabled = false;
			item_select [i].SetActive (false);
			item_box [i].GetComponent<Collider2D> ().enabled = false;
		}
	}

	public void ItemEnable (string item_name, bool use = true) {
		// A slot counts as free when its sprite is disabled. The item fills the first free slot
		// and, unless use is false, is selected at once. A full row only logs.
		for (int i = 0; i < item_sprite.Count; i++) {
			if (item_sprite[i].enabled == false) {
				box_state [i] = item_name;
				item_sprite [i].spriteName = item_name;
				item_sprite [i].enabled = true;
				item_box [i].GetComponent<Collider2D> ().enabled = true;
				if(use) {ChangeItemState (i, "use");}
				return;
			}
		}
		Debug.Log ("その番号のアイテムはデータに存在しません");
	}

	public void ItemDisable (string item_name) {
		// Only the first slot holding this name is cleared.
		for (int i = 0; i < box_state.Count; i++) {
			if(box_state [i] == item_name) {
				ChangeItemState (i, "none");
				box_state [i] = "none";
				item_sprite [i].enabled = false;
				item_box [i].GetComponent<Collider2D> ().enabled = false;
				return;
			}
		}
		Debug.Log ("その番号のアイテムはボックスに存在しません");
	}

	public void ChangeItemState(int box_num, string state = "") {
		Debug.Log (box_state[box_num]);
		// none, use and up set the state directly. Any other value acts as a tap. For example, on
		// slot 1 holding key, the first tap gives key_use, the second key_up, and the third clears
		// the selection back to -1.
		if (state == "none") {
			for (int i = 0; i < item_select.Count; i++) {
				item_select [i].SetActive (false);
			}
			item_state = "";
			pre_item_state = -1;
		} else if (state == "use") {
			for (int i = 0; i < item_select.Count; i++) {
				item_select [i].SetActive (false);
			}
			item_state = box_state [box_num] + "_use";
			item_select [box_num].SetActive (true);
			pre_item_state = box_num;
		} else if (state == "up") {
			for (int i = 0; i < item_select.Count; i++) {
				item_select [i].SetActive (false);
			}
			item_state = box_state [box_num] + "_up";
			item_select [box_num].SetActive (true);
			pre_item_state = box_num;
		} else if (pre_item_state != box_num) {
			for (int i = 0; i < item_select.Count; i++) {
				item_select [i].SetActive (false);
			}
			item_state = box_state [box_num] + "_use";
			item_select [box_num].SetActive (true);
			pre_item_state = box_num;
		}else if (pre_item_state == box_num && item_state == box_state[box_num]+"_up") {
			for (int i = 0; i < item_select.Count; i++) {
				item_select [i].SetActive (false);
			}
			item_state = "";
			pre_item_state = -1;
		} else if (pre_item_state == box_num) {
			for (int i = 0; i < item_select.Count; i++) {
				item_select [i].SetActive (false);
			}
			item_state = box_state [box_num] + "_up";
			item_select [box_num].SetActive (true);
			pre_item_state = box_num;
		}
	}

	public void ItemAllReset() {
		// Clears the selection and empties every slot.
		item_state = "";
		pre_item_state = -1;
		for (int i = 0; i < item_select.Count; i++) {
			item_select [i].SetActive (false);
		}
		for (int i = 0; i < box_state.Count; i++) {
			box_state [i] = "none";
			item_sprite [i].enabled = false;
			item_box [i].GetComponent<Collider2D> ().enabled = false;
		}
	}
}
