/*
 * Panel holder whose Init hides its panel object until it is needed.
 */
using UnityEngine;

public class UI_Joint : MonoBehaviour {

	public GameObject obj;

	public void Init() {
		obj.SetActive (false);
	}
}
