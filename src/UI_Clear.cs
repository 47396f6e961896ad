using UnityEngine;

/// <summary>
/// Stage clear panel.
/// </summary>
public class UI_Clear : MonoBehaviour {

	public GameObject obj;
}
