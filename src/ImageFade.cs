/*
 * Fades a sprite by driving a TweenColor between two colors set in the inspector. Awake finds the
 * tween and one renderer reference. FadeStart and FadeReverse load the tween through SetFadeTween,
 * restart it, and wait for its duration, so a caller that yields on them resumes when the fade
 * ends. FadeReset puts the found renderer back to white.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// SpriteRenderer、NGUIのUISprite、UI2DSprite、uGuiのImageをフェードアウトする、サンプルコード
/// </summary>
[RequireComponent(typeof(TweenColor))]
public class ImageFade:MonoBehaviour
{

	/// <summary>unity用/// <summary></summary>
	private SpriteRenderer uni_sprite;

	/// <summary>NGUI(UISprite)用/// <summary></summary>
	private UISprite ngui_sprite;

	/// <summary>NGUI(UI2DSprite)用/// <summary></summary>
	private UI2DSprite ngui_2dsprite;

	/// <summary>TweenColor用/// <summary></summary>
	private TweenColor tween;

	/// <summary>スタートの色情報/// <summary></summary>
	public Color start_color ;

	/// <summary>エンド色情報/// <summary></summary>
	public Color end_color ;

	//参照する種類がある場合、割り振り
	private void Awake(){

		//AddComponentかコンポネントが見つからないとき
		if(GetComponent<TweenColor>()==null){
			// The RequireComponent attribute normally adds the tween already; this covers the case
			// where it is still absent when Awake runs.
			gameObject.AddComponent<TweenColor>();
		}
		tween = GetComponent<TweenColor>();
		// Only the first renderer type found is stored, checked in this order, so the other two
		// references stay null.
		if(GetComponent<SpriteRenderer>()!=null){
			uni_sprite = GetComponent<SpriteRenderer>();
		}
		else if(GetComponent<UISprite>()!=null){
			ngui_sprite = GetComponent<UISprite>();
		}
		else if(GetComponent<UI2DSprite>()!=null){
			ngui_2dsprite = GetComponent<UI2DSprite>();
		}
	}

	/// <summary>
	///指定した時間でフェードインする.
	/// </summary>
	/// <param name="time">Time.</param>
	public IEnumerator FadeStart(float time)
	{

		// The tween's fields are set before it is reset and played, so the restart runs with the
		// new colors and time.
		SetFadeTween(start_color,end_color,time);
		tween.ResetToBeginning();
		tween.PlayForward();
		// The coroutine ends after the given time, whether or not the tween has actually finished.
		yield return new WaitForSeconds(time);//指定時間待ってから動く
		
	}

	/// <summary>
	///指定した時間でフェードアウトする.
	/// </summary>
	/// <returns>The reverse.</returns>
	/// <param name="time">Time.</param>
	public IEnumerator FadeReverse(float time)
	{

		// Swaps the colors and plays forward, so the fade runs from end_color back to start_color.
		SetFadeTween(end_color,start_color,time);
		tween.ResetToBeginning();
		tween.PlayForward();
		yield return new WaitForSeconds(time);//指定時間待ってから動く
		
	}

	/// <summary>
	///フェード完了の状態を初期化する.
	/// </summary>
	public void FadeReset()
	{
		
		// Checks in the same order as Awake, so it writes to the same reference that Awake stored.
		if(GetComponent<SpriteRenderer>()!=null){
			uni_sprite.color= Color.white;
		}
		else if(GetComponent<UISprite>()!=null){
			ngui_sprite.color= Color.white;
		}
		else if(GetComponent<UI2DSprite>()!=null){
			ngui_2dsprite.color= Color.white;
		}
		
	}

	/// <summary>
	///フェード先の情報を元にTweenの情報を作成する.
	/// </summary>
	/// <param name="f">From.</param>
	/// <param name="t">To.</param>
	/// <param name="set_time">Set time.</param>
	private void SetFadeTween(Color f,Color t,float set_time)
	{

		tween.from = f;
		tween.to = t;
		tween.duration = set_time;

	}

}
