using UnityEngine;

/// <summary>
/// Text panel at the bottom of the screen.
/// </summary>
public class UI_Text : MonoBehaviour {

	public GameObject obj;
	public UILabel label;
	public bool text_completed;
	public string text_gimmic;
}
