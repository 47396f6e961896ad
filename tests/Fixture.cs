using UnityEngine;
using UnityEngine.Events;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a cleared scene, empty settings and sound history, and small helpers that
/// play the host's part (scene-serialised fields, taps and drags).
/// </summary>
public abstract class Fixture {
	protected Fixture() {
		EngineHost.ClearScene();
		EngineHost.exceptions.Clear();
		EngineHost.opened_urls.Clear();
		PlayerPrefs.DeleteAll();
		AudioController.history.Clear();
		Screen.SetResolution(720, 1280, false);
	}

	/// <summary>Sets a serialised field, public or private, as the scene file would.</summary>
	protected static void Set(object target, string field, object value) {
		SceneBuilder.Field<object>(target, field, value);
	}

	protected static T Get<T>(object target, string field) {
		return SceneBuilder.Field<T>(target, field);
	}

	/// <summary>Counts the calls of a UnityEvent field.</summary>
	protected static int[] Count(object target, string event_field) {
		int[] count = new int[1];
		Get<UnityEvent>(target, event_field).AddListener(() => count[0]++);
		return count;
	}

	protected static GameObject Make(string name, Vector3 position, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.position = position;
		return go;
	}

	protected static Camera MainCamera() {
		GameObject go = Make("Main Camera", new Vector3(0f, 0f, -10f));
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>Press, one frame, release, one frame, at a screen point.</summary>
	protected static void Tap(Vector3 screen) {
		EngineHost.SetMouse(screen, true);
		EngineHost.Frame();
		EngineHost.SetMouse(screen, false);
		EngineHost.Frame();
	}

	/// <summary>Press at from, move to to in steps, release.</summary>
	protected static void Drag(Vector3 from, Vector3 to, int steps = 5) {
		EngineHost.SetMouse(from, true);
		EngineHost.Frame();
		for (int i = 1; i <= steps; i++) {
			EngineHost.SetMouse(from + (to - from) * ((float)i / steps), true);
			EngineHost.Frame();
		}
		EngineHost.SetMouse(to, false);
		EngineHost.Frame();
	}

	/// <summary>Screen centre: with the main camera at the origin, world (0, 0).</summary>
	protected static Vector3 Centre {
		get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); }
	}
}
