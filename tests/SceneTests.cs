/*
 * Drives whole scenes through a Player: each test builds a Player for a scene, moves time on with
 * Wait, taps objects by name and then checks engine fields, the shared sound history, ad state and
 * the scene it changed to. Go turns one command string into waits and taps, and Stage uses it to
 * get past a stage's opening. The Fixture constructor clears the scene, settings and sound history
 * before each test. Statics such as GameEngine.stage_num and the ad flags are not cleared there,
 * so tests that rely on them set them first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Ad.Admob;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The scenes played through the example's Player, as typed commands.</summary>
public class SceneTests : Fixture {
	/// <summary>
	/// The static history is cleared by the Fixture constructor, so indexes such as H[2] count from
	/// the start of the test.
	/// </summary>
	static List<string> H {
		get { return AudioController.history; }
	}

	/// <summary>Plays steps as typed: a number waits that many seconds, a name is tapped (it must be on screen).</summary>
	static void Go(Player p, string steps) {
		// RemoveEmptyEntries makes doubled spaces harmless; a step is one token, so a name to tap
		// can never contain a space.
		foreach (string s in steps.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			float t;
			// Any token that parses as a float is a wait, in invariant culture so "1.5" is read
			// the same in every locale. For example "2" waits two seconds and "Btn_Back" is a tap.
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out t)) {
				p.Wait(t);
			} else {
				// The token is the assert message, so a failure names the object that could not be
				// tapped.
				Assert.True(p.Tap(s), s);
			}
		}
	}

	/// <summary>A stage through its start, the intro text closed.</summary>
	static Player Stage(string scene) {
		Player p = new Player(scene);
		// Four seconds covers the start fade, the toolbar and the intro text appearing (see
		// StageStart); Btn_Back then closes that text.
		Go(p, "4 Btn_Back");
		return p;
	}

	static string Text(Player p) {
		// Returns empty while the text box is hidden, so "" in an assert means closed, not an
		// empty label.
		return p.engine.ui.text.obj.activeSelf ? p.engine.ui.text.label.text : string.Empty;
	}

	/// <summary>Top and bottom banner shown.</summary>
	static bool[] Banners() {
		// One entry per child of the AdManager in transform order, top then bottom; each child
		// must carry an AdmobBanner.
		return Object.FindObjectOfType<AdManager>().transform.Cast<Transform>().Select(t => t.GetComponent<AdmobBanner>().Self.IsShown).ToArray();
	}

	static int Shows() {
		// Counts interstitial shows and reward-movie plays across every instance, so any
		// full-screen ad adds one.
		return Object.FindObjectsOfType<AdmobInterstitial>().Sum(a => a.Self.ShowCount) + Object.FindObjectsOfType<AdfurikunMovieRewardUtility>().Sum(u => u.play_count);
	}

	static float Alpha(GameObject go) {
		// Reads the SpriteRenderer's colour alpha; used for door, light and diary sprites that
		// swap by fading.
		return go.GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void Opening_IntroCharactersThenStage01() {
		Player p = new Player("Opening");
		Opening o = (Opening)p.engine;
		UIManager ui = o.ui;
		Assert.Equal(0, GameEngine.stage_num);
		// After four seconds the opening's fade is done and only the bottom toolbar shows, with
		// exactly two sounds so far.
		p.Wait(4);
		Assert.Equal(0f, ui.fade.obj.GetComponent<UI2DSprite>().alpha);
		Assert.True(ui.tool.bottom.obj.activeSelf);
		Assert.False(ui.tool.top.obj.activeSelf);
		Assert.Equal(new[] { "PlayMusic bgm_op", "Play upscreen" }, H);
		Assert.StartsWith("Where am I", Text(p));
		Go(p, "Btn_Back");
		Assert.False(o.opening_hero.activeSelf);
		p.Wait(3);
		Assert.True(o.opening_hero.activeSelf && o.opening_bba.activeSelf);
		Assert.StartsWith("Someone is coming", Text(p));
		// The third sound, after the music and the text box sound, is the step sound when the
		// characters appear.
		Assert.Equal("Play comm_step", H[2]);
		Go(p, "Btn_Back");
		Assert.False(ui.tool.bottom.obj.activeSelf);
		Assert.Equal("StopMusic", H.Last());
		Assert.Null(Object.FindObjectOfType<AudioController>().music);
		// Two seconds after the music stops, the opening asks for Stage01; the check reads
		// requested, not scene.
		p.Wait(2);
		Assert.Equal("Stage01", p.requested);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void StageStart_RoomAdsHintsFadeToolbarIntro() {
		// Left from another test; the stage's ad load must set them.
		AdManager.IsAd = AdInterstitial.IsAd = false;
		Player p = new Player("Stage07");
		GameEngine e = p.engine;
		UIManager ui = e.ui;
		Assert.Equal(7, GameEngine.stage_num);
		Assert.Equal(0, e.screen.now_screen);
		p.Wait(4);
		Assert.True(AdManager.IsAd && AdInterstitial.IsAd);
		Assert.NotNull(Object.FindObjectOfType<AdmobInterstitial>());
		// The hint panel texts are checked by line count and by their first word.
		Assert.Equal(2, ui.hint.hint.text.Split('\n').Length);
		Assert.StartsWith("ドライバー", ui.hint.hint.text);
		Assert.Equal(5, ui.hint.answer.text.Split('\n').Length);
		Assert.StartsWith("レコード", ui.hint.hint2.text);
		Assert.Equal(0f, ui.fade.obj.GetComponent<UI2DSprite>().alpha);
		Assert.False(ui.fade.col2d.enabled);
		Assert.True(ui.tool.top.obj.activeSelf && ui.tool.bottom.obj.activeSelf);
		Assert.False(e.screen.blocker.activeSelf);
		Assert.Equal(new[] { true, true }, Banners());
		Assert.Equal("TextUp", e.up_screen.now_up);
		Assert.StartsWith("The house is quiet", Text(p));
		Assert.Equal(new[] { "Play bgs_wind", "Play upscreen" }, H);
		// A second Player in the same test: Stage08 starts in room 7, not room 0.
		p = new Player("Stage08");
		p.Wait(4);
		Assert.Equal(8, GameEngine.stage_num);
		Assert.Equal(7, p.engine.screen.now_screen);
		Assert.StartsWith("日記", p.engine.ui.hint.hint.text);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void RoomMoves_LabelAndButtonsFollow() {
		Player p = Stage("Stage07");
		GameEngine e = p.engine;
		// Each entry is "tap room": after the tap, exactly one of the eight move button sets and
		// one room object is active, both at index n, and the location label shows that room's
		// name.
		foreach (string s in new[] { "Sc00_Door 2", "Btn_Right 3", "Btn_Left 2", "Btn_Center 1", "Btn_Center 5", "Sc05_Ladder 6", "Btn_Center 5",
			"Sc05_Door 1", "Sc01_RightDoor 4", "Btn_Center 1", "Sc01_LeftDoor 2", "Btn_Right 3", "Sc03_Door 2", "Sc02_TrapDoor 0" }) {
			string[] a = s.Split(' ');
			Go(p, a[0]);
			int n = int.Parse(a[1]);
			Assert.Equal(n, e.screen.now_screen);
			Assert.Equal(e.screen.screen_name[n], e.ui.tool.location.text);
			for (int i = 0; i < 8; i++) {
				Assert.Equal(i == n, e.ui.tool.btn_move[i].activeSelf);
				Assert.Equal(i == n, e.screen.screen_set[i].activeSelf);
			}
		}
		// The corridor door opens from stage 8: its lock close-up, the room stays.
		Go(p, "Sc00_Door Btn_Center Sc01_RightDoor Sc04_Door");
		// Tapping Sc04_Door opens the door lock close-up; the room does not change.
		Assert.Equal("Sc04_Door_Lock", e.up_screen.now_up);
		Assert.Equal(4, e.screen.now_screen);
	}

	[Fact]
	public void Gates_BelowTheirStageShowLocks() {
		Player p = Stage("Stage07");
		GameEngine e = p.engine;
		// The gates read stage_num, as an earlier stage's scene sets it.
		GameEngine.stage_num = 1;
		foreach (string s in new[] { "Sc00_Door Btn_Right|Sc02_Door_Lock 2", "Btn_Back Btn_Center Btn_Center|Sc01_CenterDoor_Lock 1",
			"Btn_Back Sc01_LeftDoor|Sc01_LeftDoor_Lock 1", "Btn_Back Sc01_RightDoor|Sc01_RightDoor_Lock 1" }) {
			// Splitting on both '|' and ' ' leaves the expected close-up and room as the last two
			// tokens, while the part before '|' holds the steps. For example "Sc00_Door
			// Btn_Right|Sc02_Door_Lock 2" taps two names, then expects Sc02_Door_Lock in room 2.
			string[] a = s.Split('|', ' ');
			Go(p, s.Split('|')[0]);
			Assert.Equal(a[a.Length - 2], e.up_screen.now_up);
			Assert.Equal(int.Parse(a[a.Length - 1]), e.screen.now_screen);
		}
		Go(p, "Btn_Back Btn_Center Sc01_CenterDoor_01");
		Assert.Equal("It won't open.", Text(p));
		// With stage_num at 4 the ladder still shows its lock.
		GameEngine.stage_num = 4;
		Go(p, "Btn_Back Btn_Back Btn_Center Sc05_Ladder");
		Assert.Equal("Sc05_Ladder_Lock", e.up_screen.now_up);
		Assert.Equal(5, e.screen.now_screen);
		// Before stage 6 the photo frame shows text 4.
		Go(p, "Btn_Back Sc05_PhotoFrame");
		Assert.StartsWith("An old photo frame", Text(p));
	}

	[Fact]
	public void CloseUps_BackClosesTextThenStepsBack() {
		Player p = Stage("Stage07");
		UpscreenManager up = p.engine.up_screen;
		Go(p, "Sc00_Box");
		Assert.Equal("Sc00_Box", up.now_up);
		Assert.True(up.blocker.activeSelf);
		Assert.Equal("Play upscreen", H.Last());
		// Taking the driver from the box's close-up pushes a second close-up onto up_data.
		Go(p, "Sc00_Handle St07_Driver");
		Assert.Equal(new[] { "Sc00_Box", "item_driver_01" }, up.up_data);
		// The first Back only closes the text; the driver close-up stays, and the box lid has
		// switched to its second object.
		Go(p, "Btn_Back");
		Assert.Equal("", Text(p));
		Assert.Equal("item_driver_01", up.now_up);
		Assert.False(up.sc00_box_top[0].activeSelf);
		Assert.True(up.sc00_box_top[1].activeSelf);
		Go(p, "Btn_Back");
		Assert.Equal("Sc00_Box", up.now_up);
		Go(p, "Btn_Back");
		Assert.Equal("", up.now_up);
		Assert.False(up.blocker.activeSelf);
		int i = up.objects.FindIndex(o => o.name == "Sc00_Box");
		// Once every close-up is closed, the tapped object is back at the position stored for it.
		Assert.Equal(up.positions[i], up.objects[i].transform.position);
		Go(p, "Sc00_Door Btn_Center Btn_Center Sc05_Book Sc05_Up_Book");
		Assert.Equal(1, up.sc05_book.GetNowSpriteNum());
		Go(p, "Btn_Back");
		Assert.Equal(0, up.sc05_book.GetNowSpriteNum());
		Assert.Equal("", up.now_up);
	}

	/// <summary>Opens the close-up name, opens and closes its prop, goes back; the sounds of the prop.</summary>
	static string Prop(Player p, string name) {
		Go(p, name);
		// The count is taken after opening the close-up, so its own "Play upscreen" is left out of
		// the result.
		int n = H.Count;
		Go(p, name + "_Close " + name + "_Open Btn_Back");
		// Example: opening and closing the cabinet gives "Play sc06_cabinet_open, Play
		// sc06_cabinet_close".
		return string.Join(", ", H.Skip(n));
	}

	[Fact]
	public void PropsAndExamineTexts() {
		Player p = Stage("Stage07");
		UpscreenManager up = p.engine.up_screen;
		// Each entry is "steps|start of the expected text"; the steps carry on from where the last
		// entry left the player.
		foreach (string s in new[] { "Sc00_Hole|There is a small hole", "Sc00_Door Sc02_Chain|A heavy chain", "Btn_Right Sc03_Flower|Flowers grow",
			"Btn_Left Btn_Center Sc01_RightDoor Sc04_Garden|A small garden", "Btn_Center Btn_Center Sc05_PhotoFrame|The photo frame. The picture looks different",
			"St07_Diary Sc05_Up_Diary|The diary is locked", "Btn_Back Btn_Back Sc05_Ladder Sc06_Album Sc06_Up_Album Sc06_Photo_01|A photo of a smiling",
			"Sc06_Photo_03|A photo of the garden" }) {
			Go(p, s.Split('|')[0]);
			Assert.StartsWith(s.Split('|')[1], Text(p));
		}
		Assert.Equal("Sc06_AlbumOpen", up.now_up);
		Go(p, "Btn_Back Btn_Back");
		Assert.Equal("Play sc06_cabinet_open, Play sc06_cabinet_close", Prop(p, "Sc06_Cabinet"));
		Go(p, "Btn_Center Sc05_Book Sc05_Up_Book Sc05_Up_Book");
		Assert.Equal(0, up.sc05_book.GetNowSpriteNum());
		Assert.Equal(new[] { "Play sc05_page", "Play sc05_page" }, H.Skip(H.Count - 2));
		Go(p, "Btn_Back Sc05_Door");
		// The hall box closes without sound.
		Assert.Equal("Play sc01_box", Prop(p, "Sc01_Box"));
		Go(p, "Sc01_LeftDoor");
		Assert.Equal("Play sc02_shelf_open, Play sc02_shelf_close", Prop(p, "Sc02_Shelf"));
		Assert.Equal("Play sc02_window_open, Play sc02_window_close", Prop(p, "Sc02_Window"));
		Go(p, "Btn_Center Sc01_RightDoor");
		Assert.Equal("Play sc03_pillar_open, Play sc03_pillar_close", Prop(p, "Sc04_Pillar"));
		// This box plays the same sound for open and close.
		Assert.Equal("Play sc03_box, Play sc03_box", Prop(p, "Sc04_Box"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void Inventory_SlotsCycleAndFree() {
		Player p = Stage("Stage07");
		ItemManager it = p.engine.item;
		Go(p, "Sc00_Box Sc00_Handle St07_Driver Btn_Back Btn_Back Sc00_Handle");
		// The box handle is picked up into the second slot after the driver; picking it up also
		// selects it.
		Assert.Equal(new[] { "item_driver_01", "item_handle_01", "none" }, it.box_state.Take(3));
		Assert.Equal("item_handle_01_use", it.item_state);
		Go(p, "Btn_Back Btn_Back Item_0");
		Assert.Equal("item_driver_01_use", it.item_state);
		// Tapping a selected item again opens its close-up ("_up"); a third tap clears the
		// selection.
		Go(p, "Item_0");
		Assert.Equal("item_driver_01_up", it.item_state);
		Assert.Equal("item_driver_01", p.engine.up_screen.now_up);
		Go(p, "Item_0");
		Assert.Equal("", it.item_state);
		// Items work only while selected.
		Go(p, "Btn_Back St07_Hole_01");
		Assert.StartsWith("There is a hole", Text(p));
		// Using the handle on the hole empties its slot, turns off that slot's collider and clears
		// the selection.
		Go(p, "Item_1 St07_Hole_01");
		Assert.Equal("none", it.box_state[1]);
		Assert.False(it.item_box[1].GetComponent<Collider2D>().enabled);
		Assert.Equal("", it.item_state);
		Go(p, "St07_Handle_01");
		Assert.StartsWith("The handle is loose", Text(p));
		// The freed slot is filled again when the handle is picked up, and its collider is back
		// on.
		Go(p, "Item_0 St07_Handle_01 Sc00_Handle");
		Assert.Equal("item_handle_01", it.box_state[1]);
		Assert.True(it.item_box[1].GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void Stage07_ChainToStage08() {
		Player p = Stage("Stage07");
		Manager07 m = (Manager07)p.engine;
		ItemManager it = m.item;
		Go(p, "Sc00_Box Sc00_Handle St07_Driver Btn_Back Btn_Back Sc00_Handle Btn_Back Btn_Back Btn_Back Sc00_Door Btn_Center Btn_Center Sc05_Ladder"
			+ " Sc06_Cabinet_02 St07_Hole_02 Item_0 St07_Handle_02 Sc06_Cabinet_02_Close St07_Record Btn_Back Btn_Back Btn_Back");
		Assert.True(m.obj_hole[0].activeSelf && m.obj_handle[1].activeSelf);
		Assert.Equal("item_record_01", it.box_state[1]);
		Go(p, "Btn_Center Sc05_Door Sc01_LeftDoor St07_Gramophone St07_SetRecord Btn_Back");
		Assert.True(m.obj_setrecord[0].activeSelf);
		Assert.Equal("none", it.box_state[1]);
		// The trailing 2 gives the safe time to open and show its text.
		Go(p, "Sc02_TrapDoor Sc00_Safe St07_Dial_0 St07_Dial_0 St07_Dial_1 St07_Dial_2 St07_Dial_2 St07_Dial_2 2");
		Assert.Equal("The safe opened.", Text(p));
		Assert.Contains("Play st01_lock", H);
		Go(p, "Sc00_Safe_Close St07_Key Btn_Back Btn_Back Btn_Back Sc00_Door Btn_Center Btn_Center St07_Diary Btn_Back Item_1 St07_Diary_Lock 1.5");
		Assert.Equal("The lock came off the diary.", Text(p));
		// The key is used up on the diary lock.
		Assert.DoesNotContain("item_key_02", it.box_state);
		Go(p, "Up_Diary_01");
		Assert.Equal("St07_DiaryOpen", m.up_screen.now_up);
		Go(p, "Btn_Back Sc05_Door Sc01_LeftDoor Btn_Right St07_Photo Up_Photo_01");
		Assert.Equal(1, m.obj_up_photo.GetNowSpriteNum());
		Go(p, "Btn_Back");
		// The photo close-up's sprite goes back to 0 when it is closed.
		Assert.Equal(0, m.obj_up_photo.GetNowSpriteNum());
		Go(p, "Btn_Back Btn_Left Btn_Center Sc01_RightDoor Sc04_Door St07_DoorDial_0 St07_DoorDial_0 St07_DoorDial_2 St07_DoorDial_2 St07_DoorDial_2 St07_DoorDial_3 2");
		Assert.Equal("The door lock opened.", Text(p));
		Go(p, "St07_Door 3.5");
		// Opening the door shows the clear screen, hides both banners and the bottom toolbar, and
		// swaps the door sprites.
		Assert.True(m.ui.clear.obj.activeSelf);
		Assert.DoesNotContain(true, Banners());
		Assert.False(m.ui.tool.bottom.obj.activeSelf);
		Assert.Equal(1f, Alpha(m.obj_door[2]));
		Assert.Equal(0f, Alpha(m.obj_door[1]));
		// The scene stays Stage07 until three more seconds pass; then the Player loads Stage08,
		// which sets stage_num.
		Assert.Equal("Stage07", p.scene);
		p.Wait(3);
		Assert.Equal("Stage08", p.scene);
		Assert.Equal(8, GameEngine.stage_num);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void Stage08_ChainToEnding() {
		Player p = new Player("Stage08");
		Manager08 m = (Manager08)p.engine;
		Go(p, "4 Btn_Back");
		// Stage08 starts with the diary and photo carried over in the first two slots.
		Assert.Equal(new[] { "item_diary_01", "item_photo_01", "none" }, m.item.box_state.Take(3));
		Assert.Equal(7, m.screen.now_screen);
		Go(p, "Btn_Center St08_Paper Btn_Back Btn_Back Item_0 Item_0 Up_Diary_01 Item_2 St08_Up_DiaryOpen_01 2");
		Assert.Equal(1f, Alpha(m.obj_up_diary[1]));
		Assert.False(m.obj_up_diary[0].GetComponent<Collider>().enabled);
		Assert.Equal("none", m.item.box_state[2]);
		Go(p, "Btn_Back Btn_Center Sc01_LeftDoor Sc02_Shelf Sc02_Shelf_Close St08_Scoop Btn_Back Btn_Back Btn_Back Btn_Center Sc01_RightDoor Sc04_Door St08_Flower 2");
		Assert.Equal("Play st08_digging", H.Last());
		Assert.True(m.obj_plate.GetComponent<Collider>().enabled);
		// A wrong four-digit entry only shows text; the short wait lets it appear.
		Go(p, "St08_Plate Btn_Back Btn_Back St08_Tenkey Tenkey_1 Tenkey_2 Tenkey_3 Tenkey_4 0.2");
		Assert.StartsWith("Nothing happened", Text(p));
		// The right entry closes the close-up, hides the banners and sets ads_limiter.
		Go(p, "Tenkey_0 Tenkey_4 Tenkey_1 Tenkey_9 2.2");
		Assert.Equal(new[] { false, false }, Banners());
		Assert.True(m.ads_limiter);
		Assert.Equal("", m.up_screen.now_up);
		Assert.Equal("Play st02_lock", H.Last());
		// Five seconds later the doors have faded out, the light is fully shown, the white fade is
		// on and the wind has stopped; three more seconds load Ending.
		p.Wait(5);
		Assert.All(m.obj_door, d => Assert.Equal(0f, Alpha(d.gameObject)));
		Assert.Equal(1f, Alpha(m.sc07_light));
		Assert.True(m.white_fade.activeSelf);
		Assert.Equal("Stop bgs_wind", H.Last());
		p.Wait(3);
		Assert.Equal("Ending", p.scene);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void Ending_CreditsThenResult() {
		Player p = new Player("Ending");
		Ending e = (Ending)p.engine;
		// Total times: credits at 4 s, staff credits by 10.5 s, the result at 19.5 s.
		p.Wait(4);
		Assert.Equal(4, e.screen.now_screen);
		Assert.Equal(1f, e.credit_asobi.GetComponent<UIWidget>().alpha);
		Assert.Equal(new[] { "Play bgm_ending" }, H);
		p.Wait(3);
		Assert.False(e.credit_asobi.gameObject.activeSelf);
		Assert.Equal(5, e.screen.now_screen);
		p.Wait(3.5f);
		Assert.Equal(1f, e.credit_staff.GetComponent<UIWidget>().alpha);
		p.Wait(4);
		Assert.False(e.credit_staff.gameObject.activeSelf);
		Assert.Equal(7, e.screen.now_screen);
		p.Wait(5);
		Assert.Equal(1f, e.result_thanks.GetComponent<UIWidget>().alpha);
		Assert.True(e.result_frame.activeSelf && e.social_frame.activeSelf);
		Assert.False(e.btn_home.activeSelf);
		// The review button hides the result frame and shows the home button.
		Go(p, "Btn_Review");
		Assert.False(e.result_frame.activeSelf);
		Assert.True(e.btn_home.activeSelf);
		Go(p, "Btn_Result");
		Assert.False(e.result_obj.activeSelf);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void PauseResume_AudioAndInterstitial() {
		Player p = new Player("Stage07");
		p.Wait(4);
		AudioController ac = Object.FindObjectOfType<AudioController>();
		// Pausing pauses the audio and shows no ad; resuming at stage 7 shows exactly one.
		p.Pause();
		Assert.True(ac.paused);
		Assert.Equal(0, Shows());
		p.Resume();
		Assert.False(ac.paused);
		Assert.Equal(1, Shows());
	}

	[Fact]
	public void Banners_AfterToolbarFadeIn_TopNotOnIosTablet() {
		Player p = new Player("Stage07");
		// Polls in 0.1 s steps until the top toolbar appears; the banners are still hidden then
		// and are shown 0.6 s later.
		while (!p.engine.ui.tool.top.obj.activeSelf) {
			p.Wait(0.1f);
		}
		Assert.Equal(new[] { false, false }, Banners());
		p.Wait(0.6f);
		Assert.Equal(new[] { true, true }, Banners());
		// On an iOS tablet only the bottom banner is shown.
		PlayerPrefs.SetString("use_terminal", "ios_tablet");
		p = new Player("Stage07");
		p.Wait(4);
		Assert.Equal(new[] { false, true }, Banners());
	}

	[Fact]
	public void Ads_NoResumeAdAtStage0_NothingWhenOff() {
		Player p = new Player("Opening");
		p.Wait(4);
		p.Pause();
		p.Resume();
		// At stage 0, resuming unpauses the audio but no ad is shown.
		Assert.Equal("UnpauseAll", H.Last());
		Assert.False(Object.FindObjectOfType<AudioController>().paused);
		Assert.Equal(0, Shows());
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		// Writes an ad settings file that turns ads off, and points the settings key at its folder
		// as a file URI ending in '/'.
		File.WriteAllText(Path.Combine(dir, LoadXmlUtility.FileName), "<adsetting><adenable>adoff</adenable></adsetting>");
		PlayerPrefs.SetString(ServerExamination.SettingKey, new Uri(dir).AbsoluteUri + "/");
		p = new Player("Stage07");
		p.Wait(4);
		Assert.True(p.engine.ui.tool.top.obj.activeSelf);
		Assert.Equal(new[] { false, false }, Banners());
		int n = H.Count;
		p.Pause();
		p.Resume();
		// With ads off, pausing and resuming adds no sound and shows no ad.
		Assert.Equal(n, H.Count);
		Assert.Equal(0, Shows());
		Directory.Delete(dir, true);
	}

	[Fact]
	public void MenuStageNumberAndBackLogHeight() {
		Player p = new Player("Stage07");
		p.Wait(4);
		UIManager ui = p.engine.ui;
		// The menu shows the stage number as text.
		Assert.Equal("7", ui.menu.st_num.text);
		Go(p, "Btn_Menu");
		Assert.True(ui.menu.obj.activeSelf);
		Go(p, "Menu_Close Btn_Back Sc00_Hole Btn_Log");
		Assert.False(ui.menu.obj.activeSelf);
		Assert.True(ui.log.obj.activeSelf);
		// 56 + 34 characters at 20 a line, two lines: 3 + 2 rows of 20.
		Assert.Equal("The house is quiet again. There must be another way out.\nThere is a small hole in the wall.", ui.log.label_log.text);
		Assert.Equal(100, ui.log.label_log.height);
		Go(p, "Log_Close");
		Assert.False(ui.log.obj.activeSelf);
	}
}
