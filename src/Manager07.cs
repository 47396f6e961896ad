/*
 * Runs one puzzle stage on top of GameManager. Start shows the intro, and Gimmic maps each tapped
 * 3D object's name to a handler that checks item.item_state, grants or uses items and toggles
 * scene objects. Two handle slots cycle through empty hole, loose handle and fitted handle via
 * RemoveHandle, SetHandle and UseDriver. get_key puts the key, diary and lock steps in order.
 * InputClear01 and InputClear02 start timed unlock coroutines, and the exit door runs ClearEvent,
 * which ends in StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

public class Manager07 : GameManager
{
    public GameObject obj_driver;
    public GameObject obj_record;
    public GameObject obj_key;
    public GameObject obj_diary;
    public GameObject[] obj_handle;
    public GameObject[] obj_sethandle;
    public GameObject[] obj_hole;
    public GameObject[] obj_top;
    public GameObject[] obj_setrecord;
    public GameObject safe_input;
    public GameObject obj_safe_door;
    public GameObject obj_diary_lock;
    public GameObject obj_up_diary;
    public GameObject obj_photo;
    public SpriteController obj_up_photo;
    public GameObject door_input;
    public GameObject obj_dooropen;
    public GameObject[] obj_door;
    public GameObject[] obj_lock_dummy;

    /// <summary>
    /// Diary progress: 0 at start, 1 once the key is picked up, 2 once the diary is taken.
    /// </summary>
    private int get_key;

    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        //アップスクリーン
        UpscreenShow("TextUp", "upscreen");
        //テキスト
        TextShow("Intro", 0);

    }


    protected override void StageUpdate()
    {

    }

    //スマホ操作時
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        // The base handler runs first for every tap. After that, only the 3D object's name picks
        // an action, and a null obj3d or an unlisted name adds nothing.
        base.Gimmic(obj3d, obj2d);
        string name3d = string.Empty;

        if (obj3d != null)
        {
            name3d = obj3d.name;

            switch (name3d)
            {
                case "St07_Driver":
                    //ドライバー
                    GetDriver();
                    break;
                // Slot 0 and slot 1 index obj_hole, obj_sethandle, obj_handle and obj_top
                // together. The left hole, left handle and box-side handle share slot 0, and the
                // right ones and the cabinet handle share slot 1.
                case "St07_Hole_01":
                    //左穴
                    SetHandle(0);
                    break;
                case "St07_Hole_02":
                    //右穴
                    SetHandle(1);
                    break;
                case "St07_Handle_01":
                    //左ハンドル
                    UseDriver(0);
                    break;
                case "St07_Handle_02":
                    //右ハンドル
                    UseDriver(1);
                    break;
                case "Sc00_Handle":
                    //破損BOX側ハンドル
                    RemoveHandle(0);
                    break;
                case "Sc06_Handle":
                    //待合室のキャビネットハンドル
                    RemoveHandle(1);
                    break;
                case "St07_Record":
                    //レコード
                    GetRecord();
                    break;
                case "St07_SetRecord":
                    //レコードセット
                    SetRecord();
                    break;
                case "St07_Key":
                    //鍵
                    GetKey();
                    break;
                case "St07_Diary":
                    //日記
                    GetDiary();
                    break;
                case "St07_Diary_Lock":
                    //日記錠
                    OpenDiary();
                    break;
                case "Up_Diary_01":
                    //アップスクリーン3D：日記
                    UpscreenClose();
                    UpscreenShow("St07_DiaryOpen", "upscreen");
                    break;
                case "St07_Photo":
                    //写真
                    GetPhoto();
                    break;
                case "Up_Photo_01":
                    //アップスクリーン3D：写真
                    Photo_Page(true);
                    break;
                case "St07_Door":
                    //脱出口
                    StartCoroutine(ClearEvent());
                    break;
                default:
                    break;
            }
        }

    }

    public override void LocationEvent(int screen_num)
    {
    }

    public override void TapBtnAction()
    {
        base.TapBtnAction();
    }


    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // Leaving a close-up puts the two-page photo back on its first page.
        if (obj_up_photo.GetNowSpriteNum() == 1)
            obj_up_photo.ChangeNum(0);
    }

    public void GetDriver()
    {
        obj_driver.SetActive(false);
        ItemGet("item_driver_01");
        UpscreenShow("item_driver_01", "upscreen");
        TextShow("Item", 0);
    }

    /// <summary>
    /// An empty hole takes a held handle, which then shows loose in obj_sethandle. Without the
    /// handle item, only a hint is shown.
    /// </summary>
    public void SetHandle(int num)
    {
        if (item.item_state.Contains("item_handle_01"))
        {
            AudioController.Play("st01_put");
            ItemUse("item_handle_01");
            obj_sethandle[num].SetActive(true);
            obj_hole[num].SetActive(false);
            TextClose();
        }
        else
        {
            TextShow("Stage", 2);
        }
    }

    /// <summary>
    /// Screwing in the loose handle shows it fitted and turns on obj_top's collider for that slot.
    /// </summary>
    public void UseDriver(int num)
    {
        if (item.item_state.Contains("item_driver_01"))
        {
            AudioController.Play("st07_screw");
            obj_handle[num].SetActive(true);
            obj_sethandle[num].SetActive(false);
            obj_top[num].GetComponent<Collider>().enabled = true;
            TextClose();
        }
        else
        {
            TextShow("Stage", 0);
        }
    }

    /// <summary>
    /// With the driver, a fitted handle is taken back as an item, the hole reappears and obj_top's
    /// collider goes off, so the slot can run its cycle again. Without the driver, slot 0 opens the
    /// box view and slot 1 the cabinet view.
    /// </summary>
    public void RemoveHandle(int num)
    {
        if (item.item_state.Contains("item_driver_01"))
        {
            ItemGet("item_handle_01");
            UpscreenShow("item_handle_01", "upscreen");
            TextShow("Item", 2);

            obj_hole[num].SetActive(true);
            obj_handle[num].SetActive(false);
            obj_top[num].GetComponent<Collider>().enabled = false;
        }
        else if(num == 0)
        {
            Sc00_Box_Open(true, true);
        }
        else
        {
            Sc06_Cabinet_02_Open(true, true);
        }
    }

    public void GetRecord()
    {
        obj_record.SetActive(false);
        ItemGet("item_record_01");
        UpscreenShow("item_record_01", "upscreen");
        TextShow("Item", 4);
    }

    /// <summary>
    /// Once the record is placed, obj_setrecord[1] is drawn but takes no more taps.
    /// </summary>
    public void SetRecord()
    {
        if (item.item_state.Contains("item_record_01"))
        {
            AudioController.Play("st01_put");
            ItemUse("item_record_01");
            obj_setrecord[0].SetActive(true);
            obj_setrecord[1].GetComponent<Collider>().enabled = false;
            obj_setrecord[1].GetComponent<SpriteRenderer>().enabled = true;
            TextClose();
        }
        else
        {
            TextShow("Stage", 4);
        }
    }

    public void InputClear01()
    {
        StartCoroutine(OpenSafe());
    }
    /// <summary>
    /// EventMode is on for 1.5 s: the lock sound plays at 0.5 s, and the close-up switches to the
    /// opened safe at the end. The input panel is hidden first.
    /// </summary>
    IEnumerator OpenSafe()
    {
        safe_input.SetActive(false);
        obj_safe_door.SetActive(true);

        EventMode(true);
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("st01_lock");

        yield return new WaitForSeconds(1f);
        EventMode(false);

        UpscreenClose();
        UpscreenShow("Sc00_Safe", "upscreen");
        TextShow("Stage", 6);
    }

    public void GetKey()
    {
        obj_key.SetActive(false);
        ItemGet("item_key_02");
        UpscreenShow("item_key_02", "upscreen");
        TextShow("Item", 6);

        // Marks the key as found. OpenDiary itself checks the key item, not this field.
        get_key = 1;
    }

    public void GetDiary()
    {
        // The diary is handed out only at progress 1. Before the key is found, and after the diary
        // is taken, a tap just opens the diary close-up.
        if (get_key == 1)
        {

            obj_diary.SetActive(false);
            ItemGet("item_diary_01");
            UpscreenShow("item_diary_01", "upscreen");
            TextShow("Item", 8);

            get_key = 2;
        }
        else
        {
            UpscreenShow("Sc05_Diary", "upscreen");
        }
    }

    public void OpenDiary()
    {
        // The key is used up before the unlock coroutine starts.
        if (item.item_state.Contains("item_key_02"))
        {
            ItemUse("item_key_02");
            StartCoroutine(OpenLock());
        }
        else
        {
            TextShow("Common", 8);
        }
    }

    IEnumerator OpenLock()
    {
        EventMode(true);
        AudioController.Play("st07_key");
        yield return new WaitForSeconds(1f);
        EventMode(false);

        // Only after the 1 s unlock does the lock stop taking taps and the diary close-up start
        // taking them.
        obj_diary_lock.GetComponent<Collider>().enabled = false;
        obj_up_diary.GetComponent<Collider>().enabled = true;
        TextShow("Stage", 8);
    }

    public void GetPhoto()
    {
        obj_photo.SetActive(false);
        ItemGet("item_photo_01", true);
        UpscreenShow("item_photo_01", "upscreen");
        TextShow("Item", 10);
    }

    /// <summary>
    /// Flips the photo between sprites 0 and 1. Any other sprite number is left unchanged.
    /// </summary>
    public void Photo_Page(bool sound = true)
    {
        if (sound)
            AudioController.Play("sc05_page");

        if (obj_up_photo.GetNowSpriteNum() == 0)
        {
            obj_up_photo.ChangeNum(1);
        }
        else if (obj_up_photo.GetNowSpriteNum() == 1)
        {
            obj_up_photo.ChangeNum(0);
        }
    }

    public void InputClear02()
    {
        StartCoroutine(OpenDoor());
    }
    /// <summary>
    /// Follows the same 0.5 s and 1.5 s timing as the safe, ending on the door lock close-up.
    /// </summary>
    IEnumerator OpenDoor()
    {
        door_input.SetActive(false);
        obj_dooropen.SetActive(true);

        EventMode(true);
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("st02_lock");

        yield return new WaitForSeconds(1f);
        EventMode(false);

        UpscreenClose();
        UpscreenShow("Sc04_Door_Lock", "upscreen");
        TextShow("Stage", 10);
    }

    IEnumerator ClearEvent()
    {
        // Runs two 1.5 s fade phases. First, doors 0, 1 and 3 and lock dummies 0 and 1 fade
        // forward, and the opened door stops taking taps. Then door 1 and dummy 1 fade back while
        // door 2 and dummy 2 fade in. obj_door needs four entries and obj_lock_dummy three.
        EventMode(true);

        AudioController.Play("sc01_door");
        obj_door[3].GetComponent<TweenAlpha>().PlayForward();
        obj_dooropen.GetComponent<Collider>().enabled = false;
        obj_door[0].GetComponent<TweenAlpha>().PlayForward();
        obj_door[1].GetComponent<TweenAlpha>().PlayForward();
        obj_lock_dummy[0].GetComponent<TweenAlpha>().PlayForward();
        obj_lock_dummy[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);

        obj_door[1].GetComponent<TweenAlpha>().PlayReverse();
        obj_door[2].GetComponent<TweenAlpha>().PlayForward();
        obj_lock_dummy[1].GetComponent<TweenAlpha>().PlayReverse();
        obj_lock_dummy[2].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);


        EventMode(false);
        UpscreenClose();
        StartCoroutine(StageClear());
    }

}
