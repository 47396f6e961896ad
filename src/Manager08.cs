/*
 * Runs a puzzle stage on GameManager that starts with the diary and photo granted. Gimmic sends
 * taps by 3D object name to pickups and item uses: the paper repairs a diary page, and the scoop
 * clears the flower bed so the plate becomes reachable. Keypad buttons go through InputBtn to
 * st08_tenkey. InputClear starts AllClear, which hides banners, plays the ending sequence and
 * loads the Ending scene, and InputFaild shows a hint.
 */
using UnityEngine;
using System.Collections;

public class Manager08 : GameManager
{
    public SpriteController obj_up_photo;
    public GameObject obj_paper;
    public GameObject obj_scoop;
    public GameObject obj_plate;
    public GameObject[] obj_up_diary;
    public GameObject[] obj_flower;
    public GameObject[] obj_btn_input;

    public st08_tenkey st08_tenkey;
    public TweenAlpha[] obj_door;
    public GameObject white_fade;
    public GameObject sc07_light;
    public TweenAlpha sunlight;

    protected override IEnumerator Start()
    {
        // Both items are granted before base.Start, so the stage begins with them in hand.
        ItemGet("item_diary_01", false);
        ItemGet("item_photo_01", false);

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
        // The base handler runs first, then the tapped 3D object's name picks the action.
        base.Gimmic(obj3d, obj2d);
        string name3d = string.Empty;

        if (obj3d != null)
        {
            name3d = obj3d.name;

            switch (name3d)
            {
                case "Up_Photo_01":
                    //アップスクリーン3D：写真
                    Photo_Page(true);
                    break;
                case "Up_Diary_01":
                    //アップスクリーン3D：日記
                    UpscreenClose();
                    UpscreenShow("St08_DiaryOpen", "upscreen");
                    break;
                case "Up_Album_01":
                    //アップスクリーン3D：アルバム
                    UpscreenClose();
                    UpscreenShow("St08_AlbumOpen", "upscreen");
                    break;
                case "St08_Paper":
                    //紙切れ
                    GetPaper();
                    break;
                case "St08_Scoop":
                    //すくい機
                    GetScoop();
                    break;
                case "St08_Up_DiaryOpen_01":
                    //上段背景-日記
                    UsePaper();
                    break;
                case "St08_Flower":
                    //花壇
                    UseScoop();
                    break;
                case "St08_Plate":
                    //日記ボタン
                    GetPlate();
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

        if (obj_up_photo.GetNowSpriteNum() == 1)
            obj_up_photo.ChangeNum(0);
    }

    public void GetPaper()
    {
        obj_paper.SetActive(false);
        ItemGet("item_paper_01");
        UpscreenShow("item_paper_01", "upscreen");
        TextShow("Item", 0);
    }

    public void GetScoop()
    {
        obj_scoop.SetActive(false);
        ItemGet("item_scoop_01");
        UpscreenShow("item_scoop_01", "upscreen");
        TextShow("Item", 2);
    }

    public void Photo_Page(bool sound = true)
    {
        if (sound)
            AudioController.Play("sc05_page");

        // Sprite numbers other than 0 and 1 are left unchanged.
        if (obj_up_photo.GetNowSpriteNum() == 0)
        {
            obj_up_photo.ChangeNum(1);
            return;
        }
        else if (obj_up_photo.GetNowSpriteNum() == 1)
        {
            obj_up_photo.ChangeNum(0);
            return;
        }
    }

    public void UsePaper()
    {
        // Without the paper, the tap does nothing, not even a hint.
        if (item.item_state.Contains("item_paper_01"))
        {
            ItemUse("item_paper_01");
            StartCoroutine(RepairDiary());
        }
    }

    IEnumerator RepairDiary()
    {

        // obj_up_diary[0]'s collider goes off before the 1.5 s fade, so the repair cannot start
        // twice.
        EventMode(true);

        obj_up_diary[0].GetComponent<Collider>().enabled = false;

        obj_up_diary[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);


        EventMode(false);
    }

    public void UseScoop()
    {
        if (item.item_state.Contains("item_scoop_01"))
        {
            ItemUse("item_scoop_01");
            TextClose();
            StartCoroutine(RemoveFlower());
        }
        else
        {
            TextShow("Common", 10);
        }
    }

    IEnumerator RemoveFlower()
    {

        EventMode(true);
        AudioController.Play("st08_digging");
        // The flower bed stops taking taps before the fade. The plate's collider is enabled only
        // after the 1.5 s fade, so the plate is reachable only after digging.
        obj_flower[1].GetComponent<Collider>().enabled = false;

        obj_flower[0].GetComponent<TweenAlpha>().PlayForward();
        obj_flower[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);

        EventMode(false);
        obj_plate.GetComponent<Collider>().enabled = true;
    }

    public void GetPlate()
    {
        obj_plate.SetActive(false);
        ItemGet("item_plate_01");
        UpscreenShow("item_plate_01", "upscreen");
        TextShow("Item", 4);
    }

    public void InputBtn(int num)
    {
        TextClose();
        StartCoroutine(BtnPush(num));
    }

    /// <summary>
    /// The button is tinted 70% grey and its collider disabled for 0.1 s. The number reaches
    /// st08_tenkey only after the button is restored.
    /// </summary>
    IEnumerator BtnPush(int num)
    {
        SpriteRenderer sprt = obj_btn_input[num].GetComponent<SpriteRenderer>();
        Collider col = obj_btn_input[num].GetComponent<Collider>();

        AudioController.Play("st02_input");
        sprt.color = new Color(0.7f, 0.7f, 0.7f);
        col.enabled = false;
        yield return new WaitForSeconds(0.1f);

        sprt.color = Color.white;
        col.enabled = true;

        st08_tenkey.TenkeyInput(num);

    }

    public void InputClear()
    {
        StartCoroutine(AllClear());
    }

    public void InputFaild()
    {
        TextShow("Stage", 2);
    }

    /// <summary>
    /// The sequence takes about 8.5 s in total. The lock sound plays at 0.5 s, the close-up closes
    /// at 2 s and the doors fade at 2.5 s. The light tween starts at 5 s and runs for 1.5 s, then
    /// comes the white fade and a 2 s wind fade-out before Ending loads.
    /// </summary>
    IEnumerator AllClear()
    {
        TweenAlpha tween = sc07_light.GetComponent<TweenAlpha>();

        EventMode(true);
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("st02_lock");

        yield return new WaitForSeconds(1.5f);
        UpscreenClose();

        // The upper banner is hidden unless the stored terminal type is ios_tablet. The lower
        // banner is hidden in every case.
        if(PlayerPrefs.GetString("use_terminal", string.Empty) != "ios_tablet")
            Singleton<AdManager>.Instance.BannerHide("上段バナー");
        Singleton<AdManager>.Instance.BannerHide("下段バナー");
        ads_limiter = true;

        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < obj_door.Length; i++)
        {
            obj_door[i].PlayForward();
        }

        yield return new WaitForSeconds(2.5f);
        // The tween is reset to a single 1.5 s run to full value, so it starts from the beginning
        // even if it has played before. The wait below reuses its duration.
        tween.to = 1;
        tween.duration = 1.5f;
        tween.style = UITweener.Style.Once;
        tween.ResetToBeginning();
        tween.PlayForward();
        yield return new WaitForSeconds(tween.duration);

        white_fade.SetActive(true);
        AudioController.Stop("bgs_wind", 2f);
        yield return new WaitForSeconds(2f);

        StartCoroutine(SceneMove("Ending"));
    }
}
