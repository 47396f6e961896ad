/*
 * Runs the game's ending as a GameManager stage. Start waits on one scripted coroutine that passes
 * through three screens, fading each in and showing a credit or thanks tween. At the end it opens
 * the result and social frames. The two public button handlers then hide parts of that result UI.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Ending : GameManager
{
	public GameObject result_obj;
	public TweenAlpha result_thanks;
	public GameObject result_frame;
	public GameObject social_frame;
	public GameObject btn_frame,btn_home;
	public TweenAlpha credit_asobi,credit_staff;

	/// <summary>
	/// Start finishes only after the whole ending sequence has run, because it waits on EndingMove.
	/// </summary>
	protected override IEnumerator Start ()
	{
		yield return StartCoroutine (EndingMove ());
	}

	protected override void StageUpdate ()
	{
	}

	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
	{
		base.Gimmic (obj3d, obj2d);
		string get3d= string.Empty;
		if (obj3d != null) {
			get3d = obj3d.name;
			switch (get3d) {
			
			default:
				break;
			}
		}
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
	}

	private IEnumerator EndingMove(){
		// The blocker is switched on before any screen change and is never switched off in this
		// sequence.
		screen.blocker.SetActive(true);
		LocationMove ("Screen_04");
		yield return new WaitForSeconds (1f);
		AudioController.Play ("bgm_ending");
		yield return StartCoroutine (MainFadeIn(1.5f));
		// Each credit tween plays forward, holds, then reverses, with 0.4 s before the main
		// fade-out. Its object is then deactivated so it stays hidden on later screens.
		credit_asobi.PlayForward();
		yield return new WaitForSeconds (2.5f);
		credit_asobi.PlayReverse();
		yield return new WaitForSeconds (0.4f);
		yield return StartCoroutine (MainFadeOut(1.5f));
		credit_asobi.gameObject.SetActive (false);
		LocationMove ("Screen_05");
		yield return new WaitForSeconds (0.5f);
		yield return StartCoroutine (MainFadeIn(1.5f));
		credit_staff.PlayForward ();
		yield return new WaitForSeconds (3f);
		credit_staff.PlayReverse ();
		yield return new WaitForSeconds (0.4f);
		yield return StartCoroutine (MainFadeOut(1.5f));
		credit_staff.gameObject.SetActive (false);
		LocationMove ("Screen_07");
		yield return new WaitForSeconds (1f);
		yield return StartCoroutine (MainFadeIn(2f));
		result_thanks.PlayForward ();
		// Waits the thanks tween's own duration plus 0.4 s, so the frames open only after that
		// tween has finished.
		yield return new WaitForSeconds (result_thanks.duration);
		yield return new WaitForSeconds (0.4f);
		result_frame.SetActive (true);
		social_frame.SetActive (true);
	}

	//レビューを書くボタンを押した
	public void ReviewClose(){
		// Swaps the result frame for the home button, leaving the social frame as it was.
		result_frame.SetActive (false);
		btn_home.SetActive(true);
	}
	//結果を見るボタンを押した
	public void ResultClose(){
		result_obj.SetActive (false);
	}
}
