/*
 * Keeps references to the UI panels; InitUI initializes the toolbar, menu, joint, hint and fade
 * panels in that order, skipping unassigned ones, while clear, text, chara, log and trophy are not
 * initialized there.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public UI_Toolbar tool;
	public UI_Menu menu;
	public UI_Joint joint;
	public UI_Hint hint;
	public UI_Clear clear;
	public UI_Text text;
	public UI_Character chara;
	public UI_BackLog log;
	public UI_Trophy trophy;
	public UI_Fade fade;

	public EscapeSystem.HintTextDL text_dl;

	private TextEvent text_event;

	public void InitUI() {
		if(tool != null) {
			tool.Init();
		}
		if(menu != null) {
			menu.Init();
		}
		if(joint != null) {
			joint.Init();
		}
		if(hint != null) {
			hint.Init();
		}
		if(fade != null) {
			fade.Init();
		}
	}
}
