using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// ===================================
/// 画面を上下に振動させる演出
/// ===================================
[RequireComponent (typeof(TweenPosition))]
public class ShakeScreen : MonoBehaviour
{
	/// <summary>
	/// Holds the TweenPosition that Init finds or adds; ShakeStart needs Init to have run first.
	/// </summary>
	private TweenPosition tween; // 振動演出で使用
	private Vector3 init_position; // 振動演出の初期位置
	public Vector3 shake_position; // 振動演出の振動幅

	// ===================================
	/// <summary>
	/// 振動演出オブジェクトのセット
	/// </summary>
	// ===================================
	public void Init(){
		if (GetComponent<TweenPosition>()==null)
		{
			gameObject.AddComponent<TweenPosition>();
		}
		tween = GetComponent<TweenPosition>();
		// The resting position is captured once, so every shake swings between here and here plus
		// shake_position.
		init_position = transform.localPosition;		
	}

	private void Start(){
		Init ();
	}

	// ================================================
	/// <summary>
	/// 画面振動演出
	/// </summary>
	///<param name='time'>振動させる時間</param>
	///<param name='speed'>振動の速さ</param>
	// ================================================
	public IEnumerator ShakeStart (float time,float speed)
	{
		SetShakeTween (speed);
				
		tween.ResetToBeginning();
		tween.PlayForward();
		
		float counter = 0;
		
		// Loops for about time seconds; the 0.001 margin stops float rounding from adding a frame.
		while(counter < time - 0.001f)
		{
			counter += Time.deltaTime;
			yield return null;
		}
		// Switching from Loop to Once lets the current pass finish instead of stopping midway,
		// then the tween disables itself.
		tween.style = UITweener.Style.Once;
		
		// The coroutine ends only after that last pass and the return to rest, so a caller waiting
		// on it never resumes mid-motion.
		while(tween.enabled)
		{
			yield return null;
		}
		transform.localPosition = init_position;
	}

	private void SetShakeTween(float set_speed){
		tween.from = init_position;
		tween.to = init_position + shake_position;
		// duration is the length of one pass, so speed sets the time per swing, not the whole
		// shake.
		tween.duration = set_speed;
		tween.style = UITweener.Style.Loop;//無限ループ
	}
}
