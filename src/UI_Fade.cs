using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 각종 연출 버튼들의 설정을 담당하는 클래스
/// <br></br>
/// 버튼 눌림 연출, 모양이 바뀌는 연출 등
/// <br></br>
/// 멈춰있는 상태로 변경되는 것은 스테이지 진행이랑 관계가 있기에 Game_Manager에서 처리함
/// </summary>
public class UI_Fade : MonoBehaviour {
	/// <summary>
	/// 타겟 오브젝트 - inactive인 상태에선 컴포넌트에 접근할 수 없기 때문에 늘 활성화켜진 상태여야함
	/// </summary>
    public GameObject obj;

	/// <summary>
	/// 연출 클래스를 가진 오브젝트가 inactive 상태일 경우 오브젝트를 활성화 시킴
	/// <br></br>
	/// 오브젝트가 가진 무언가들의 정보를 들고오는 함수
	/// </summary>
    public void Init() { 
        // The object is activated first because the components below cannot be fetched while it is
        // inactive.
        obj.SetActive(true);
        i_fade = obj.GetComponent<ImageFade>();
        col2d = obj.GetComponent<Collider2D>();
    }

    /// <summary>
    /// 타겟에게 적용 된 연출, ImageFade 정보
    /// </summary>
    public ImageFade i_fade { get; set; }
    /// <summary>
    /// 타겟의 충돌 정보
    /// </summary>
    public Collider2D col2d { get; set; }

    // 아래의 함수들은 위에서 정의된 변수들을 바탕으로 연출을 수행

    /// <summary>
    /// 연출 발생 및 연출 도중 특정 버튼의 눌림을 방지하는 함수
    /// <br></br>
    /// 오브젝트가 점차 생겨남
    /// </summary>
    /// <param name="time">걸릴 시간</param>
    public IEnumerator FadeIn(float time)
    {
        // Taps are blocked while the image fades in and are released once FadeStart finishes.
        col2d.enabled = true;
        yield return StartCoroutine(i_fade.FadeStart(time));
        col2d.enabled = false;
    }

    /// <summary>
    /// 연출 발생 및 연출 도중 특정 버튼의 눌림을 방지하는 함수
    /// <br></br>
    /// 오브젝트가 점차 사라짐
    /// </summary>
    /// <param name="time">걸릴 시간</param>
    public IEnumerator FadeOut(float time)
    {
        col2d.enabled = true;
        // The collider is not disabled here, so taps stay blocked after the fade out until
        // something else turns it off.
        yield return StartCoroutine(i_fade.FadeReverse(time));
    }

    /// <summary>
	/// 알파값을 초기화할 때 사용되는 함수
	/// <br></br>
	/// 전이 끝난뒤 오브젝트를 사라지게 할 때 호출 됨
    /// </summary>
    public void FadeReset()
    {
        // Resets the alpha once the effect is over, so the object disappears.
        i_fade.FadeReset();
    }
}
