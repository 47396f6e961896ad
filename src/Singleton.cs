using UnityEngine;

/// <summary>
/// The scene's one T, found once and found again after it is destroyed.
/// </summary>
public static class Singleton<T> where T : Object {

	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = Object.FindObjectOfType<T> ();
			}
			return instance;
		}
	}
}
