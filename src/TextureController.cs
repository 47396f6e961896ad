/*
 * Switches a material's main texture, chosen by name or by index, from an inspector list, and
 * reports which listed texture is current.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texture変更クラス
/// </summary>
public class TextureController:MonoBehaviour
{
	[SerializeField]
	/// <summary>unity_material</summary>
	Material unity_material;

	/// <summary>切り替え用のTexture群</summary>
	public List<Texture> textures;

	/// <summary>Texture保管</summary>
	private List<string> texture_names = new List<string>();
	
	//処理開始
	private void Awake()
	{
		// Names are cached in list order, so texture_names[i] belongs to textures[i].
		for(int i=0;i<textures.Count;i++){
			texture_names.Add(textures[i].name);
		}
	}

	/// <summary>
	///Name - Textureを切り替える.
	/// </summary>
	/// <param name="texture_name">Texture名</param>
	public void Change(string texture_name)
	{
		for(int i=0;i<textures.Count;i++){
			// With duplicate names, the first match in the list wins.
			if(texture_names[i]==texture_name){
				unity_material.mainTexture=textures[i];
				return;
			}
		}
		Debug.Log("Error: "+texture_name+" is not.");
	}

	/// <summary>
	///Number - Textureを切り替える.
	/// </summary>
	/// <param name="num">Texture番号</param>
	public void ChangeNum(int num)
	{
		// num must be between 0 and textures.Count-1.
		unity_material.mainTexture = textures[num];
	}

	/// <summary>
	///現在のTexture名を返す.
	/// </summary>
	public string GetNowTexture(){
		return unity_material.mainTexture.name ;
	}

	/// <summary>
	///現在のTexture番号を返す.
	/// </summary>
	public int GetNowTextureNum(){
		for(int i=0;i<textures.Count;i++){
			// Matching is by name, so -1 means the material's texture has no name in the list.
			if(texture_names[i]==unity_material.mainTexture.name){
				return i;
			}
		}
		return -1;
	}
}
