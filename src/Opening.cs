/*
 * Runs the opening stage. Start blocks input, sets the starting screen, awaits ad setup, starts
 * music, fades in, slides in the bottom toolbar and shows the first opening text. After that,
 * back-button presses drive a small counter-based sequence: the first brings in the characters
 * with more text, and the second leaves for Stage01.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Opening : GameManager
{
	/// <summary>
	/// Counts back-button steps: 0 means characters not shown yet, 1 means shown, and 2 or more
	/// means leaving, so further presses do nothing.
	/// </summary>
	private int opening_cnt=0;
	public GameObject opening_hero,opening_bba;

	protected override IEnumerator Start ()
	{
		screen.blocker.SetActive(true);
		StartLocationSet (GameEngine.stage_num);
		yield return new WaitForSeconds (1f);
		yield return StartCoroutine (AdsInit());
		AudioController.PlayMusic ("bgm_op");
		yield return StartCoroutine (MainFadeIn(2f));
		yield return StartCoroutine (OpeningToolbar ());

		UpscreenShow ("TextShow", "upscreen");
		TextShow ("Opening",0);
	}

	protected override void StageUpdate ()
	{
	}

	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
	{
		base.Gimmic (obj3d, obj2d);
	}

	public override void LocationEvent (int screen_num)
	{
		switch (screen_num) {
		default:
			break;
		}
	}

	public override void TapBtnAction ()
	{
		base.TapBtnAction ();
		string get_gimmic = ui.text.text_gimmic;
		switch (get_gimmic) {
		default:
			break;
		}
	}

	public override void BackBtnAction ()
	{
		base.BackBtnAction ();
		if (opening_cnt == 0) {
			StartCoroutine (CharacterIn ());
		} else if (opening_cnt == 1) {
			GoStage01 ();
		}
	}

	/// <summary>
	/// Starts the bottom fade without awaiting it, then waits the same 0.5 s it passes, so callers
	/// resume when the fade should be done.
	/// </summary>
	IEnumerator OpeningToolbar(){
		ImageFade bottom_fade = ui.tool.bottom.obj.GetComponent<ImageFade> ();

		ui.tool.bottom.obj.SetActive (true);
		StartCoroutine(bottom_fade.FadeStart (0.5f));
		yield return new WaitForSeconds (0.5f);
	}

	IEnumerator CharacterIn(){
		// The count goes up before the waits, so a back press during the following 2.5 s already
		// goes to GoStage01.
		opening_cnt++;

		AudioController.Play ("comm_step");
		yield return new WaitForSeconds (0.5f);
		opening_hero.SetActive (true);
		opening_bba.SetActive (true);
		yield return new WaitForSeconds (2f);
		UpscreenShow ("TextShow", "upscreen");
		TextShow ("Opening", 4);
	}

	private void GoStage01(){
		ui.tool.top.obj.SetActive(false);
		ui.tool.bottom.obj.SetActive(false);
		ScreenActive(false);
		opening_cnt++;
		AudioController.StopMusic (1f);
		StartCoroutine (SceneMove ("Stage01"));
	}
}
