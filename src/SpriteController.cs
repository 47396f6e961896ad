using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprite変更クラス
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class SpriteController:MonoBehaviour
{
	[SerializeField]
	/// <summary>unity_sprite</summary>
	SpriteRenderer unity_sprite;

	/// <summary>切り替え用のSprite群</summary>
	public List<Sprite> sprites;

	/// <summary>SpriteName保管</summary>
	private List<string> sprite_names = new List<string>();

	//処理開始
	private void Awake()
	{
		// Names are cached once here, so sprites added to the list after Awake are not found by
		// Change or GetNowSpriteNum.
		for(int i=0;i<sprites.Count;i++){
			sprite_names.Add(sprites[i].name);
		}
	}

	/// <summary>
	///Name - Spriteを切り替える.
	/// </summary>
	/// <param name="sprite_name">Sprite名</param>
	public void Change(string sprite_name)
	{
		for(int i=0;i<sprites.Count;i++){
			// Matches the first sprite with this exact, case-sensitive name; a miss only logs and
			// leaves the current sprite unchanged.
			if(sprite_names[i]==sprite_name){
				unity_sprite.sprite=sprites[i];
				return;
			}
		}
		Debug.Log("Error: "+sprite_name+" is not.");
	}

	/// <summary>
	///Number - Spriteを切り替える.
	/// </summary>
	/// <param name="num">Sprite番号</param>
	public void ChangeNum(int num)
	{
		// No range check: a num outside 0..sprites.Count-1 throws.
		unity_sprite.sprite = sprites[num];
	}

	/// <summary>
	///現在のSprite名を返す.
	/// </summary>
	public string GetNowSprite(){
		return unity_sprite.sprite.name ;
	}

	/// <summary>
	///現在のSprite番号を返す.
	/// </summary>
	public int GetNowSpriteNum(){
		// Returns -1 when the shown sprite is not in the list, for example one set by other code.
		for(int i=0;i<sprites.Count;i++){
			if(sprite_names[i]==unity_sprite.sprite.name){
				return i;
			}
		}
		return -1;
	}
}
