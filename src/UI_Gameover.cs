using UnityEngine;

public class UI_Gameover : MonoBehaviour
{
    public GameObject obj;

    public GameObject title;        // 웹 광고 제목
    public GameObject btn_frame;    // 버튼 블루프린트
    public GameObject btn_yes;      // 긍정 버튼 - 강제 시청
    public GameObject btn_no;       // 부정 버튼 - 광고 시청 취소 

    /// <summary>
    /// 트위닝 종료 후 호출 됨
    /// </summary>
    public void TweenEnd()
    {
        // The button frame is shown only after the tween ends, so the choices appear after the
        // animation.
        btn_frame.SetActive(true);
    }
}
