/*
 * Fires inspector events when the mouse presses, holds, releases on, or leaves this object's
 * collider.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 自身のオブジェクトをマウスでタップすることにより、ユーザー定義のイベントをイベントを発行するスクリプト.
/// </summary>
public class UnityEventTrigger:MonoBehaviour
{

	/// <summary>OnPress</summary>
	[SerializeField]
	UnityEvent On_Press;

	/// <summary>OnRelease</summary>
	[SerializeField]
	UnityEvent On_Release;

	/// <summary>OnHold</summary>
	[SerializeField]
	UnityEvent On_Hold;

	/// <summary>OnExit</summary>
	[SerializeField]
	UnityEvent On_Exit;

	/// <summary>Holdの間のフラグ</summary>
	private bool state_flg;
	
	//Holdイベント発行
	private void Update()
	{
		// Once pressed, On_Hold fires every frame until mouse up.
		if(state_flg){
			On_Hold.Invoke ();
		}
	}

	//マウスのState取得
	private void OnMouseDown()
	{
		On_Press.Invoke();
		state_flg = true;
	}
	private void OnMouseUp()//リリース
	{
		On_Release.Invoke();
		state_flg = false;
	}
	private void OnMouseExit()//ドラッグしてたら出る
	{
		// The hold flag stays set, so On_Hold keeps firing after the pointer leaves until the
		// button is released.
		On_Exit.Invoke();
	}

}
