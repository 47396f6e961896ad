// Stand-in for the audio toolkit: AudioController, plays sounds and music by audio ID.
// There is no sound device: it only keeps what would be playing, for the host to read.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController> {

	/// <summary>
	/// Every call that reached an instance, in order, e.g. "Play bgs_wind", "StopMusic".
	/// </summary>
	public static List<string> history = new List<string>();

	/// <summary>Names started with Play and not stopped yet.</summary>
	public HashSet<string> playing { get; } = new HashSet<string>();
	/// <summary>The current music, or null.</summary>
	public string music { get; private set; }
	public bool paused { get; private set; }

	public static void Play(string audioID) {
		AudioController ac = Get("Play " + audioID);
		if (ac != null) {
			ac.playing.Add(audioID);
		}
	}

	public static void Stop(string audioID) {
		AudioController ac = Get("Stop " + audioID);
		if (ac != null) {
			ac.playing.Remove(audioID);
			if (ac.music == audioID) {
				ac.music = null;
			}
		}
	}

	// The fade is not modelled; the sound stops at once.
	public static void Stop(string audioID, float fadeOut) {
		Stop(audioID);
	}

	public static void PlayMusic(string audioID) {
		AudioController ac = Get("PlayMusic " + audioID);
		if (ac != null) {
			ac.music = audioID;
		}
	}

	public static void StopMusic(float fadeOut) {
		AudioController ac = Get("StopMusic");
		if (ac != null) {
			ac.music = null;
		}
	}

	public static void PauseAll(float fadeOut) {
		AudioController ac = Get("PauseAll");
		if (ac != null) {
			ac.paused = true;
		}
	}

	public static void UnpauseAll(float fadeIn) {
		AudioController ac = Get("UnpauseAll");
		if (ac != null) {
			ac.paused = false;
		}
	}

	// Returns the scene's instance and records the call, or warns and returns null when there is none.
	static AudioController Get(string call) {
		AudioController ac = Instance;
		if (ac == null) {
			Debug.LogWarning("AudioController: no instance in the scene for " + call);
			return null;
		}
		history.Add(call);
		return ac;
	}
}
