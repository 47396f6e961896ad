// Stand-in for the audio toolkit: SingletonMonoBehaviour, a MonoBehaviour with one scene-wide instance.
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	/// <summary>
	/// The scene's live T, or null when there is none.
	/// </summary>
	public static T Instance {
		get { return FindObjectOfType<T>(); }
	}
}
