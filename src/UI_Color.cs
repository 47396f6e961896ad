using System.Collections;
using UnityEngine;

/// <summary>
/// 각종 연출 버튼들의 설정을 담당하는 클래스
/// <br></br>
/// 버튼 눌림 연출, 모양이 바뀌는 연출 등
/// <br></br>
/// 멈춰있는 상태로 변경되는 것은 스테이지 진행이랑 관계가 있기에 Game_Manager에서 처리함
/// </summary>
public class UI_Color : MonoBehaviour {
	/// <summary>
	/// 타겟 오브젝트 (버튼)
	/// </summary>
    public GameObject obj;
	/// <summary>
	/// 변경하고자 하는 색깔
	/// <br></br>
	/// 무색 - 원래 색깔에서 무색답게 투명도를 없앰, 토끼들이 갔을 시 변경됨
	/// <br></br>
	/// 빨강 - 오레지색에서 붉은 색으로 변경
	/// </summary>
    public Color change_color;
	/// <summary>
	/// 원래의 색깔이 담길 변수
	/// </summary>
    Color origin_color;

	/// <summary>
	/// 오브젝트가 가진 무언가들의 정보를 들고오는 함수
	/// </summary>
    public void Init()
    {
        // Init must run before ColorChange or ColorReturn, since both use these cached components
        // without null checks.
        sprite = obj.GetComponent<UI2DSprite>();
        tween = obj.GetComponent<TweenColor>();
        col2d = obj.GetComponent<Collider2D>();

        // Captured once here, so calling Init again after a tint has run records the tinted colour
        // as the original.
        origin_color = sprite.color;
    }
    /// <summary>
    /// 타겟의 이미지 오브젝트, UI2DSprite 정보
    /// </summary>
    public UI2DSprite sprite { get; set; }
    /// <summary>
    /// 타겟에게 적용 된 연출, TweenColor 정보
    /// </summary>
    public TweenColor tween { get; set; }
    /// <summary>
    /// 타겟의 충돌 정보
    /// </summary>
    public Collider2D col2d { get; set; }

    // 아래의 함수들은 위에서 정의된 변수들을 바탕으로 연출을 수행

    /// <summary>
	/// 연출 발생 및 연출 도중 특정 버튼의 눌림을 방지하는 함수
	/// <br></br>
	/// 버튼 누르는 눌렸을 때 색이 변경되는 연출
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator ColorChange(float time)
    {
        // The collider is enabled for the length of the tint so taps on this object are caught
        // while it changes.
        col2d.enabled = true;

        tween.    from = origin_color;
        tween.      to = change_color;
        tween.duration = time;

        // Rewinding before PlayForward makes every call start from origin_color, even if a
        // previous tween stopped partway.
        tween.ResetToBeginning();
        tween.PlayForward();

        // The wait matches the tween duration, so the collider is released only once the colour
        // has finished changing.
        yield return new WaitForSeconds(time);

        col2d.enabled = false;
    }

    /// <summary>
    /// 연출 발생 및 연출 도중 특정 버튼의 눌림을 방지하는 함수
    /// <br></br>
    /// 버튼 색이 다시 원래 색깔로 돌아오는 연출 - ColorChange()의 반대
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator ColorReturn(float time)
    {
        col2d.enabled = true;

        // The mirror of ColorChange, from change_color back to origin_color.
        tween.from = change_color;
        tween.to = origin_color;
        tween.duration = time;

        tween.ResetToBeginning();
        tween.PlayForward();

        yield return new WaitForSeconds(time);

        col2d.enabled = false;
    }
}
