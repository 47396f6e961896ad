/*
 * Manages close-up views. Each is a child object shown by moving it to this object's x and y with
 * its own z kept, and hidden by moving it back to its recorded position. up_data keeps the order
 * in which close-ups were opened. now_up and prev_up hold its top two entries, and Back steps down
 * that history. InitUpscreen must run before Show, Change or Back, since it creates up_data and
 * fills the object list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpscreenManager : MonoBehaviour {

	/// <summary>
	/// objects and positions are parallel. Each recorded position is the world position at set-up.
	/// </summary>
	public List<GameObject> objects = new List<GameObject>();

	public List<Vector3> positions = new List<Vector3>();

	public List<string> up_data { get; private set; }

	public string now_up { get; private set; }

	public string prev_up { get; private set; }

	public GameObject blocker;

	[Header("Upscreen Objects")]
	public GameObject limiter;

	[Header("Sc01_Box_Objects")]
	public GameObject[] sc01_box_top;
		//sc01_box_top[0]:open  sc01_box_top[1]:close
		//--------------Private--------------
	[Header("Sc02_Shelf_Objects")]
	public GameObject[] sc02_shelf_door;
		//sc02_shelf_door[0]:open  sc02_shelf_door[1]:close
	[Header("Sc02_Window_Objects")]
	public GameObject[] sc02_window;
		//sc02_window[0]:open  sc02_window[1]:close

	[Header("Sc04_Pillar_Door_Objects")]
	public GameObject[] sc04_Pillar_door;
		//sc04_Pillar_door[0]:open  sc04_Pillar_door[1]:close
	[Header("Sc04_Box_Objects")]
	public GameObject[] sc04_box_top;
		//sc04_box_top[0]:open  sc04_box_top[1]:close

	[Header("Sc06_Cabinet_Objects")]
	public GameObject[] sc06_cabinet_door;
		//sc06_cabinet_door[0]:open  sc06_cabinet_door[1]:close

	[Header("Sc05_Book_Objects")]
	public SpriteController sc05_book;
		//sc05_book[0]:book_00  sc05_book[1]:book_01

	[Header("Sc00_Box_Objects")]
	public GameObject[] sc00_box_top;
		//sc00_box_top[0]:open  sc00_box_top[1]:close

	[Header("Sc06_Cabinet02_Objects")]
	public GameObject[] sc06_cabinet02_door;
		//sc06_cabinet02_door[0]:open  sc06_cabinet02_door[1]:close

	[Header("Sc00_Safe_Objects")]
	public GameObject[] sc00_safe_top;
		//sc00_safe_top[0]:open  sc00_safe_top[1]:close


	//--------------------------------method Field--------------------------------
	public void InitUpscreen() {
		// UpscreenSet appends to the existing lists rather than replacing them.
		now_up = string.Empty;
		prev_up = string.Empty;
		up_data = new List<string> ();
		UpscreenSet ();
	}

	public void Show(string upscreen_name) {
		// Opening with nothing shown leaves prev_up as it was; otherwise the current close-up
		// becomes prev_up.
		if (now_up == string.Empty) {
			UpscreenEnable (upscreen_name);
			up_data.Add (upscreen_name);
			now_up = upscreen_name;
		} else {
			UpscreenDisable (now_up);
			UpscreenEnable (upscreen_name);
			up_data.Add (upscreen_name);
			prev_up = now_up;
			now_up = upscreen_name;
		}
	}

	public void Change(string upscreen_name) {
		UpscreenDisable (now_up);
		UpscreenEnable (upscreen_name);
		// The top history entry is replaced, so Back skips the close-up that was swapped out, and
		// prev_up is not touched.
		up_data [up_data.Count - 1] = upscreen_name;
		now_up = upscreen_name;
	}

	public void Back() {
		// For example, with history A, B, C and C shown, Back shows B, leaves A and B in history,
		// and sets prev_up to A.
		UpscreenDisable (now_up);
		UpscreenEnable (prev_up);
		up_data.RemoveAt (up_data.Count - 1);
		now_up = prev_up;
		if (up_data.Count > 1) {
			prev_up = up_data [up_data.Count - 2];
		} else {
			prev_up = string.Empty;
		}
	}

	public void Close() {
		// Only the current close-up is hidden, and the whole history is dropped.
		UpscreenDisable (now_up);
		up_data.Clear ();
		now_up = string.Empty;
		prev_up = string.Empty;
	}


	//--------------------------------Function Field--------------------------------
	private void UpscreenEnable(string screen_name) {
		float x_ = this.gameObject.transform.localPosition.x;
		float y_ = this.gameObject.transform.localPosition.y;
		for(int i = 0; i < objects.Count; i++){
			// Only the first object with a matching name moves, and an unknown name does nothing.
			if (screen_name == objects [i].transform.name) {
				float z_ = objects[i].transform.position.z;
				objects [i].transform.position = new Vector3 (x_, y_, z_);
				break;
			}
		}
	}

	private void UpscreenDisable(string screen_name) {
		for(int i = 0; i < objects.Count; i++){
			if (screen_name == objects [i].transform.name) {
				objects [i].transform.position = positions[i];
				break;
			}
		}
	}

	public void UpscreenSet() {
		// Direct children become close-ups, except Blocker and Limiter. The Common child is not
		// added itself; each of its own children is added in its place.
		List<Transform> list_ = MyExtention.GetChildrenWithoutGrandchildren<Transform>(this.transform);
		for(int i = 0; i < list_.Count; i++){
			if (list_[i].name == "Common") {
				List<Transform> list2 = MyExtention.GetChildrenWithoutGrandchildren<Transform>(this.transform.Find("Common"));
				for(int j = 0; j < list2.Count; j++){
					objects.Add(list2[j].gameObject);
					positions.Add(list2[j].position);
				}
			} else if (list_[i].name == "Blocker") {
				continue;
			} else if (list_ [i].name == "Limiter") {
				continue;
			} else {
				objects.Add (list_ [i].gameObject);
				positions.Add(list_[i].position);
			}
		}
	}
}
