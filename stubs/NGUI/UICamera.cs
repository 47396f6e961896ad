// Stand-in for NGUI: UICamera, the component on the camera that draws and takes input for the UI.
using UnityEngine;

public class UICamera : MonoBehaviour {

	/// <summary>
	/// The Camera on the scene's UICamera object, or null when the scene has none.
	/// </summary>
	public static Camera mainCamera {
		get {
			UICamera ui = FindObjectOfType<UICamera>();
			return ui != null ? ui.GetComponent<Camera>() : null;
		}
	}
}
