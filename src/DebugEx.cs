/*
 * Sends ad warnings, which AdDebug.LogWarning passes here, to Unity's warning log.
 */
using UnityEngine;

public static class DebugEx {

	public static void AdLogWarning (object message) {
		Debug.LogWarning (message);
	}
}
