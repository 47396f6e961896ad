/*
 * Runs a stage scene. On start it picks a start screen from stage_num, loads ad and hint data,
 * then fades in the scene and the toolbar. Each click or tap is turned into a 3D raycast and a 2D
 * overlap test, and any hit is passed by object name to Gimmic. Gimmic moves between screens,
 * opens close-ups, shows text, or toggles the open and closed object pairs held by up_screen.
 * Every screen change goes through LocationMove, which updates screen, runs LocationEvent and
 * refreshes the toolbar. Door gates compare stage_num with fixed thresholds, so higher stages
 * unlock more of the map.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : GameEngine {

	public bool intro_flg { get; set; }
	public bool clear_flg { get; set; }

	/// <summary>
	/// These three are filled by HintTextInit and handed to ui.hint together.
	/// </summary>
	public string hint_dl { get; set; }
	public string answer_dl { get; set; }
	public string hint2_dl { get; set; }

	public bool talk_flg { get; set; }

//--------------Start()--------------
	protected virtual IEnumerator Start () {
		// A stage_num of -1 skips the whole sequence. Otherwise the blocker is raised and the
		// start screen placed first, then comes a one-second pause. Background sound, ad setup,
		// hint loading, a two-second main fade and the toolbar fade follow in that order. Each
		// yield on a started coroutine waits for it to finish before the next step runs.
		if (stage_num != -1) {
			screen.blocker.SetActive (true);
			StartLocationSet (stage_num);
			yield return new WaitForSeconds (1f);
			AudioController.Play ("bgs_wind");
			yield return StartCoroutine (AdsInit ());
			yield return StartCoroutine (HintTextInit (stage_num));
			yield return StartCoroutine (MainFadeIn (2f));				//Fade
			yield return StartCoroutine (ToolbarFadeIn (0.5f));			//Toolbar
		}
	}

	protected IEnumerator AdsInit() {
		// The interstitial is set up only after the XML load has finished, and only if its
		// singleton exists.
		yield return LoadXmlUtility.ILoad (true);
		if (Singleton<AdInterstitial>.Instance != null) {
			Singleton<AdInterstitial>.Instance.Init ();
		}
	}

	protected IEnumerator HintTextInit(int num) {
		// The same ui.text_dl is initialised three times. Each value is read right after its own
		// Init, before the next Init runs. Both hint01 and hint02 are read with the key hint, and
		// the answer with the key answer.
		yield return ui.text_dl.Init (num, "hint01");
		hint_dl = ui.text_dl.GetData ("hint");
		yield return ui.text_dl.Init (num, "answer");
		answer_dl = ui.text_dl.GetData ("answer");
		yield return ui.text_dl.Init (num, "hint02");
		hint2_dl = ui.text_dl.GetData ("hint");
		ui.hint.SetHintText (hint_dl, answer_dl, hint2_dl);
	}


//----------Toolbar Command2--------------
	protected IEnumerator ToolbarFadeIn(float duration = 0.5f) {
		ImageFade top_fade = ui.tool.top.obj.GetComponent<ImageFade> ();
		ImageFade bottom_fade = ui.tool.bottom.obj.GetComponent<ImageFade> ();
		// Both limiters stay set while the bars fade in. They are cleared only after duration
		// seconds, and ScreenActive(true) is called after that.
		btn.top_limiter = true;
		btn.bottom_limiter = true;
		ui.tool.top.obj.SetActive (true);
		ui.tool.bottom.obj.SetActive (true);
		StartCoroutine (top_fade.FadeStart (duration));
		StartCoroutine (bottom_fade.FadeStart (duration));
		yield return new WaitForSeconds (duration);
		btn.top_limiter = false;
		btn.bottom_limiter = false;
		ScreenActive (true);
		// The top banner is skipped only when the saved use_terminal value is exactly ios_tablet.
		// Any other value shows it, including the empty default when nothing was saved. The bottom
		// banner is shown in every case.
		if (PlayerPrefs.GetString ("use_terminal", string.Empty) != "ios_tablet") {
			Singleton<AdManager>.Instance.BannerShow ("上段バナー");
		}
		Singleton<AdManager>.Instance.BannerShow ("下段バナー");
	}

	protected IEnumerator ToolbarFadeOut(float duration = 0.5f) {
		ImageFade top_fade = ui.tool.top.obj.GetComponent<ImageFade> ();
		ImageFade bottom_fade = ui.tool.bottom.obj.GetComponent<ImageFade> ();
		// This runs in the reverse order of the fade in. The limiters are cleared and the banners
		// hidden at once, and the bars are deactivated only after the reverse fade has had
		// duration seconds.
		btn.top_limiter = false;
		btn.bottom_limiter = false;
		if (PlayerPrefs.GetString ("use_terminal", string.Empty) != "ios_tablet") {
			Singleton<AdManager>.Instance.BannerHide ("上段バナー");
		}
		Singleton<AdManager>.Instance.BannerHide ("下段バナー");
		StartCoroutine (top_fade.FadeReverse (duration));
		StartCoroutine (bottom_fade.FadeReverse (duration));
		yield return new WaitForSeconds (duration);
		ui.tool.top.obj.SetActive (false);
		ui.tool.bottom.obj.SetActive (false);
	}


//----------Update()--------------
	void Update() {
		// A left click or first touch is first cast as a 3D ray from the main camera. Any collider
		// hit sends its transform to Gimmic as obj3d.
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
				Gimmic (hit.transform);
			}
			// The same click is also tested against 2D colliders at the point seen by the UI
			// camera. So one click can reach Gimmic twice, once for a 3D hit and once for a 2D
			// hit.
			Camera ui_cam = ui_camera.GetComponent<Camera> ();
			Vector3 touchPos = ui_cam.ScreenToWorldPoint(Input.mousePosition);
			Collider2D hit2d = Physics2D.OverlapPoint(touchPos);	//Collider2D型でクリックしたPointを出力
			if (hit2d) {
				Gimmic (null, hit2d.transform);
			}
		}
		// StageUpdate runs every frame, click or not. The base version is empty.
		StageUpdate ();
	}

	protected virtual void StageUpdate() {
	}


	protected virtual void Gimmic(Transform obj3d = null, Transform obj2d = null) {
		string name3d = string.Empty;
		// The base method acts only on a 3D hit with no 2D one, so a call that carries obj2d does
		// nothing here.
		if (obj3d != null && obj2d == null) {
			Debug.Log (obj3d);
			Debug.Log (obj2d);
			name3d = obj3d.name;
			// A name that matches an up-screen object opens that close-up with a sound. The switch
			// below still runs for the same name.
			for (int i = 0;i < up_screen.objects.Count; i++) {
				if (up_screen.objects [i].transform.name == name3d) {
					AudioController.Play ("upscreen");
					UpscreenShow (name3d);
				}
			}
			switch (name3d) {
			case "Sc00_Door":
				AudioController.Stop ("btn_move", 0.1f);
				AudioController.Play ("btn_move");
				LocationMove ("Screen_02");
				break;
			case "Sc01_LeftDoor":
				// Locked doors compare stage_num with a fixed threshold, and below it a _Lock
				// close-up is shown instead. For example, at stage_num 3 the left door (needs 2)
				// leads to Screen_02, while the right door (needs 3) leads to Screen_04.
				if (stage_num < 2) {
					UpscreenShow ("Sc01_LeftDoor_Lock");
				} else {
					AudioController.Stop ("btn_move", 0.1f);
					AudioController.Play ("sc01_door");
					LocationMove ("Screen_02");
				}
				break;
			case "Sc01_RightDoor":
				if (stage_num < 3) {
					UpscreenShow ("Sc01_RightDoor_Lock");
				} else {
					AudioController.Stop ("btn_move", 0.1f);
					AudioController.Play ("sc01_door");
					LocationMove ("Screen_04");
				}
				break;
			case "Sc02_TrapDoor":
				AudioController.Stop ("btn_move", 0.1f);
				AudioController.Play ("btn_move");
				LocationMove ("Screen_00");
				break;
			case "Sc03_Door":
				AudioController.Stop ("btn_move", 0.1f);
				AudioController.Play ("sc01_door");
				LocationMove ("Screen_02");
				break;
			case "Sc04_Door":
				if (stage_num < 8) {
					UpscreenShow ("Sc04_Door_Lock");
				} else {
					AudioController.Stop ("btn_move", 0.1f);
					AudioController.Play ("sc01_door");
					LocationMove ("Screen_07");
				}
				break;
			case "Sc05_Door":
				AudioController.Stop ("btn_move", 0.1f);
				AudioController.Play ("sc01_door");
				LocationMove ("Screen_01");
				break;
			case "Sc05_Ladder":
				if (stage_num < 5) {
					UpscreenShow ("Sc05_Ladder_Lock");
				} else {
					AudioController.Stop ("btn_move", 0.1f);
					AudioController.Play ("btn_move");
					LocationMove ("Screen_06");
				}
				break;
			// Each _Close name opens the matching container with sound, and each _Open name closes
			// it. The Sc01 box is the only one that closes without sound here.
			case "Sc01_Box_Close":
				Sc01_Box_Open (true);
				break;
			case "Sc01_Box_Open":
				Sc01_Box_Open (false, false);
				break;
			case "Sc02_Shelf_Close":
				Sc02_Shelf_Open (true);
				break;
			case "Sc02_Shelf_Open":
				Sc02_Shelf_Open (false);
				break;
			case "Sc02_Window_Close":
				Sc02_Window_Open (true);
				break;
			case "Sc02_Window_Open":
				Sc02_Window_Open (false);
				break;
			case "Sc04_Pillar_Close":
				Sc04_Pillar_Open (true);
				break;
			case "Sc04_Pillar_Open":
				Sc04_Pillar_Open (false);
				break;
			case "Sc04_Box_Close":
				Sc04_Box_Open (true);
				break;
			case "Sc04_Box_Open":
				Sc04_Box_Open (false);
				break;
			case "Sc06_Cabinet_Close":
				Sc06_Cabinet_Open (true);
				break;
			case "Sc06_Cabinet_Open":
				Sc06_Cabinet_Open (false);
				break;
			case "Sc00_Box_Close":
				Sc00_Box_Open (true);
				break;
			case "Sc00_Box_Open":
				Sc00_Box_Open (false);
				break;
			case "Sc06_Cabinet_02_Close":
				Sc06_Cabinet_02_Open (true);
				break;
			case "Sc06_Cabinet_02_Open":
				Sc06_Cabinet_02_Open (false);
				break;
			case "Sc00_Safe_Close":
				Sc00_Safe_Open (true);
				break;
			case "Sc00_Safe_Open":
				Sc00_Safe_Open (false);
				break;
			// TextShow takes a group name and an index. Both Sc01_CenterDoor_01 and Sc04_Door_01
			// use index 0, and photos 02 and 03 share index 14.
			case "Sc01_CenterDoor_01":
				TextShow ("Common", 0);
				break;
			case "Sc05_Up_Book":
				Sc05_Book_Page ();
				break;
			case "Sc02_Chain":
				TextShow ("Common", 2);
				break;
			case "Sc05_PhotoFrame":
				// The photo frame switches from text 4 to text 18 once stage_num reaches 6.
				if (stage_num < 6) {
					TextShow ("Common", 4);
				} else {
					TextShow ("Common", 18);
				}
				break;
			case "Sc00_Hole":
				TextShow ("Common", 6);
				break;
			case "Sc05_Up_Diary":
				TextShow ("Common", 8);
				break;
			case "Sc04_Door_01":
				TextShow ("Common", 0);
				break;
			case "Sc03_Flower":
				TextShow ("Common", 10);
				break;
			case "Sc06_Up_Album":
				// The current close-up is closed first, and the open album is then shown in its
				// place.
				UpscreenClose ();
				UpscreenShow ("Sc06_AlbumOpen");
				break;
			case "Sc06_Photo_01":
				TextShow ("Common", 12);
				break;
			case "Sc06_Photo_02":
				TextShow ("Common", 14);
				break;
			case "Sc06_Photo_03":
				TextShow ("Common", 14);
				break;
			case "Sc04_Garden":
				TextShow ("Common", 16);
				break;
			default:
				break;
			}
		}
	}

	protected void StartLocationSet(int screen_num) {
		// Stage numbers do not map to screens in order. Stage 3 starts on Screen_04 and stage 6 on
		// Screen_03. Stage 7, stage 0 and any unlisted number start on Screen_00.
		switch (screen_num) {
		case 1:
			LocationMove ("Screen_01");
			break;
		case 2:
			LocationMove ("Screen_02");
			break;
		case 3:
			LocationMove ("Screen_04");
			break;
		case 4:
			LocationMove ("Screen_05");
			break;
		case 5:
			LocationMove ("Screen_06");
			break;
		case 6:
			LocationMove ("Screen_03");
			break;
		case 7:
			LocationMove ("Screen_00");
			break;
        case 8:
            LocationMove("Screen_07");
            break;
        default:
			LocationMove ("Screen_00");
			break;
		}
	}


	/// <summary>
	/// LocationMoveを行う時の引数はここで設定すること。
	/// </summary>
	/// <param name="location_name">Location name.</param>
	public virtual void LocationMove(string location_name) {
		// The strings left and right step one screen by building a name from now_screen; for
		// example, left from screen 3 gives Screen_02. The string center uses a fixed table per
		// screen and does nothing on screens 0, 3 and 5. Any other string goes straight to
		// ScreenMove.
		int now_screen_num = screen.now_screen;
		if (location_name=="left") {
			AudioController.Stop ("btn_move");
			AudioController.Play ("btn_move");
			screen.ScreenMove ("Screen_0" + (now_screen_num - 1));  //Move
		} else if (location_name=="right") {
			// Going right from screen 2 is gated. Below stage 6 the lock close-up appears, and
			// from stage 6 the call recurses with Screen_03.
			if (now_screen_num == 2) {
				if (stage_num < 6) {
					UpscreenShow ("Sc02_Door_Lock");
				} else {
					AudioController.Stop ("btn_move");
					AudioController.Play ("btn_move");
					LocationMove ("Screen_03");
				}
			} else {
				screen.ScreenMove ("Screen_0" + (now_screen_num + 1));  //Move
			}
		} else if (location_name=="center") {
			switch (now_screen_num) {
			case 1:
				// The center door on screen 1 opens from stage 4 and leads to Screen_05.
				if (stage_num < 4) {
					UpscreenShow ("Sc01_CenterDoor_Lock");
				} else {
					AudioController.Stop ("btn_move");
					AudioController.Play ("btn_move");
					screen.ScreenMove ("Screen_05");
				}
				break;
			case 2:
				AudioController.Stop ("btn_move");
				AudioController.Play ("btn_move");
				screen.ScreenMove ("Screen_01");
				break;
			case 4:
				AudioController.Stop ("btn_move");
				AudioController.Play ("btn_move");
				screen.ScreenMove ("Screen_01");
				break;
			case 6:
				AudioController.Stop ("btn_move");
				AudioController.Play ("btn_move");
				screen.ScreenMove ("Screen_05");
				break;
			case 7:
				AudioController.Stop ("btn_move");
				AudioController.Play ("btn_move");
				screen.ScreenMove ("Screen_04");
				break;
			default:
				break;
			}
		}else{
			screen.ScreenMove (location_name);
		}
		// now_screen is read again after the move, so LocationEvent and the toolbar get the screen
		// actually shown. That screen is unchanged when a lock close-up was opened instead.
		now_screen_num = screen.now_screen;
		LocationEvent (now_screen_num);
		//----------
		ui.tool.ChangeLocationLabel (screen.screen_name [screen.now_screen]);
		ui.tool.ChangeBtnMove (screen.now_screen);
	}

	/// <summary>
	/// LocationMove時のEvent文をここに書くこと。スクリーン移動先別のイベントを設定すれば良い
	/// </summary>
	/// <param name="screen_num">Screen number.</param>
	public virtual void LocationEvent(int screen_num) {
		// Every case is empty, so the base call has no effect. The number passed is the screen
		// after the move.
		switch (screen_num) {
		case 0:
			break;
		case 1:
			break;
		case 5:
			break;
		case 6:
			break;
		default:
			break;
		}
	}
	public virtual void TapBtnAction() {
		// The pending text gimmick name is cleared only once the text has finished displaying.
		if (ui.text.text_completed) {
			ui.text.text_gimmic = string.Empty;
		}
	}

	public virtual void BackBtnAction() {
		// The current close-up or text is closed first. Each container whose open object (index 0)
		// is active is then returned to closed without sound, and the book goes back to page 0 if
		// it is on page 1.
		CommonText (up_screen.now_up);
		if (up_screen.sc01_box_top [0].activeSelf) {
			Sc01_Box_Open (false, false);
		}
		if (up_screen.sc02_shelf_door [0].activeSelf) {
			Sc02_Shelf_Open (false, false);
		}
		if (up_screen.sc02_window [0].activeSelf) {
			Sc02_Window_Open (false, false);
		}
		if (up_screen.sc04_Pillar_door [0].activeSelf) {
			Sc04_Pillar_Open (false, false);
		}
		if (up_screen.sc04_box_top [0].activeSelf) {
			Sc04_Box_Open (false, false);
		}
		if (up_screen.sc06_cabinet_door [0].activeSelf) {
			Sc06_Cabinet_Open (false, false);
		}
		if (up_screen.sc05_book.GetNowSpriteNum() == 1) {
			up_screen.sc05_book.ChangeNum (0);
		}
		if (up_screen.sc00_box_top [0].activeSelf) {
			Sc00_Box_Open (false, false);
		}
		if (up_screen.sc06_cabinet02_door [0].activeSelf) {
			Sc06_Cabinet_02_Open (false, false);
		}
		if (up_screen.sc00_safe_top [0].activeSelf) {
			Sc00_Safe_Open (false, false);
		}
	}

//---------Ad pause --------------------------------
	void OnApplicationPause(bool Pause) {
		// Nothing happens unless AdInterstitial.IsAd. On resume, the interstitial is skipped when
		// stage_num is 0.
		if (AdInterstitial.IsAd) {
			if (!Pause) {
				if (stage_num != 0) {
					Singleton<AdInterstitial>.Instance.InterstitialShow ();
				}
				// Audio is resumed or paused only when the AudioController singleton exists.
				if (SingletonMonoBehaviour<AudioController>.Instance != null) {
					AudioController.UnpauseAll (0f);
				}
			} else {
				if (SingletonMonoBehaviour<AudioController>.Instance != null) {
					AudioController.PauseAll(0f);
				}
			}
		}
	}

	void OnDestroy() {
		Singleton<AdInterstitial>.Instance.MovieDispose ();
	}

//----------NowUpscreen--------------
	public void CommonText(string obj_name) {
		// TextUp closes the close-up, and any other name, including an empty one, closes the text
		// instead.
		switch (obj_name) {
		case "TextUp":
			UpscreenClose ();
			break;
		default:
			TextClose ();
			break;
		}
	}

	/// <summary>
	/// Index 0 of each pair is the open object and index 1 the closed one, and exactly one is left
	/// active. This box plays the same sound for opening and closing.
	/// </summary>
	public void Sc01_Box_Open(bool open, bool sound = true) {
		if (sound) {
			AudioController.Play ("sc01_box");
		}
		up_screen.sc01_box_top [0].SetActive (open);
		up_screen.sc01_box_top [1].SetActive (!open);
	}

	/// <summary>
	/// Opening and closing play different sounds. Passing sound as false changes the state
	/// silently, as BackBtnAction does.
	/// </summary>
	public void Sc02_Shelf_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc02_shelf_open");}
			up_screen.sc02_shelf_door [0].SetActive (true);
			up_screen.sc02_shelf_door [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc02_shelf_close");}
			up_screen.sc02_shelf_door [0].SetActive (false);
			up_screen.sc02_shelf_door [1].SetActive (true);
		}
	}

	public void Sc02_Window_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc02_window_open");}
			up_screen.sc02_window [0].SetActive (true);
			up_screen.sc02_window [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc02_window_close");}
			up_screen.sc02_window [0].SetActive (false);
			up_screen.sc02_window [1].SetActive (true);
		}
	}

	public void Sc04_Pillar_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc03_pillar_open");}
			up_screen.sc04_Pillar_door [0].SetActive (true);
			up_screen.sc04_Pillar_door [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc03_pillar_close");}
			up_screen.sc04_Pillar_door [0].SetActive (false);
			up_screen.sc04_Pillar_door [1].SetActive (true);
		}
	}

	public void Sc04_Box_Open(bool open, bool sound = true) {
		if (sound) {
			AudioController.Play ("sc03_box");
		}
		up_screen.sc04_box_top [0].SetActive (open);
		up_screen.sc04_box_top [1].SetActive (!open);
	}

	public void Sc06_Cabinet_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc06_cabinet_open");}
			up_screen.sc06_cabinet_door [0].SetActive (true);
			up_screen.sc06_cabinet_door [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc06_cabinet_close");}
			up_screen.sc06_cabinet_door [0].SetActive (false);
			up_screen.sc06_cabinet_door [1].SetActive (true);
		}
	}

	/// <summary>
	/// The book toggles between sprites 0 and 1, and any other sprite number is left unchanged.
	/// </summary>
	public void Sc05_Book_Page(bool sound = true) {
		if (sound) {
			AudioController.Play ("sc05_page");
		}
		if (up_screen.sc05_book.GetNowSpriteNum () == 0) {
			up_screen.sc05_book.ChangeNum (1);
		} else if (up_screen.sc05_book.GetNowSpriteNum () == 1) {
			up_screen.sc05_book.ChangeNum (0);
		}
	}

	/// <summary>
	/// This box reuses the cabinet sounds.
	/// </summary>
	public void Sc00_Box_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc06_cabinet_open");}
			up_screen.sc00_box_top [0].SetActive (true);
			up_screen.sc00_box_top [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc06_cabinet_close");}
			up_screen.sc00_box_top [0].SetActive (false);
			up_screen.sc00_box_top [1].SetActive (true);
		}
	}

	public void Sc06_Cabinet_02_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc06_cabinet_open");}
			up_screen.sc06_cabinet02_door [0].SetActive (true);
			up_screen.sc06_cabinet02_door [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc06_cabinet_close");}
			up_screen.sc06_cabinet02_door [0].SetActive (false);
			up_screen.sc06_cabinet02_door [1].SetActive (true);
		}
	}

	/// <summary>
	/// The safe reuses the pillar sounds.
	/// </summary>
	public void Sc00_Safe_Open(bool open, bool sound = true) {
		if (open) {
			if(sound){AudioController.Play ("sc03_pillar_open");}
			up_screen.sc00_safe_top [0].SetActive (true);
			up_screen.sc00_safe_top [1].SetActive (false);
		} else {
			if(sound){AudioController.Play ("sc03_pillar_close");}
			up_screen.sc00_safe_top [0].SetActive (false);
			up_screen.sc00_safe_top [1].SetActive (true);
		}
	}
}
