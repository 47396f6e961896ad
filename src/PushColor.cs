/*
 * Tints a sprite with push_color while the mouse is pressed on it, then restores the color it had
 * at Start when the button is released or the pointer leaves.
 */
using UnityEngine;

/// <summary>
/// マウスダウン時、指定したカラーを当てるクラス
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class PushColor:MonoBehaviour
{
	
	/// <summary>sprt</summary>
	public SpriteRenderer sprt;

	/// <summary>push_color</summary>
	public Color push_color;

	/// <summary>temp_color</summary>
	private Color temp_color;

	//色取得
	private void Start()
	{
		temp_color=sprt.color;
	}

	//マウスのイベント取得
	private void OnMouseDown()
	{
		sprt.color = push_color;
	}
	private void OnMouseUp()
	{
		sprt.color = temp_color;
	}
	private void OnMouseExit()
	{
		sprt.color = temp_color;
	}
}
