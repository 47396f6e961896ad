// Stand-in for the Unity engine: the frame loop, coroutines, Time, Input and Screen.
// EngineHost is not Unity API: it is the stand-in's own entry points for the host program
// (the example and the tests), which plays the engine's part: step a frame, run some seconds,
// clear the scene, pause, and set the pointer, touches and tilt. Its state is static.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class YieldInstruction {
	}

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal object wait;
		internal float resume_time;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input {
		internal static Vector3 mouse_position;
		internal static bool pressed, was_pressed;
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get { return mouse_position; } }
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && pressed && !was_pressed;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && !pressed && was_pressed;
		}
	}

	public static class EngineHost {
		/// <summary>Game time one frame advances.</summary>
		public static float frame_time = 1f / 30f;
		/// <summary>What SceneManager.GetActiveScene().name gives; the host sets it when it loads a scene.</summary>
		public static string active_scene = string.Empty;
		/// <summary>The scene last asked for with SceneManager.LoadScene; the host reads and clears it.</summary>
		public static string requested_scene;
		/// <summary>Addresses given to Application.OpenURL (the device's browser).</summary>
		public static readonly List<string> opened_urls = new List<string>();
		/// <summary>Exceptions thrown by the scripts' messages and coroutines (logged, as Unity does).</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> to_destroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame_count;
		static GameObject mouse_target, mouse_hover;

		//--------------------------------Host entry points--------------------------------
		public static void SetMouse(Vector3 screen_position, bool pressed) {
			Input.mouse_position = screen_position;
			Input.pressed = pressed;
		}

		public static void SetTouches(params Touch[] touches) {
			Input.touches = touches;
		}

		public static void SetAcceleration(Vector3 acceleration) {
			Input.acceleration = acceleration;
		}

		/// <summary>
		/// One frame in Unity's order: Start, OnMouse*, Update, coroutines, trigger and collision
		/// messages, then the objects destroyed this frame.
		/// </summary>
		public static void Frame() {
			frame_count++;
			Time.deltaTime = frame_time;
			Time.time += frame_time;
			foreach (MonoBehaviour mb in Behaviours()) {
				if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					if (Send(mb, "Start") is IEnumerator routine) {
						StartCoroutine(mb, routine);
					}
				}
			}
			MouseEvents();
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) {
					Send(mb, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done || c.frame == frame_count) {
					continue;
				}
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) {
					c.done = true;
				} else if (c.wait == null || c.wait is WaitForSeconds && Time.time >= c.resume_time - 1e-4f
					|| c.wait is WWW www && www.isDone) {
					Step(c);
				}
			}
			coroutines.RemoveAll(c => c.done);
			PhysicsEvents();
			Input.was_pressed = Input.pressed;
			DestroyPending();
		}

		/// <summary>Steps frames until seconds of game time have passed.</summary>
		public static void Run(float seconds) {
			float end = Time.time + seconds - 1e-4f;
			while (Time.time < end) {
				Frame();
			}
		}

		public static void ApplicationPause(bool pause) {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.gameObject.activeInHierarchy) {
					Send(mb, "OnApplicationPause", pause);
				}
			}
		}

		/// <summary>
		/// Unloads the scene: every component gets OnDestroy before any is gone.
		/// </summary>
		public static void ClearScene() {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.awoken) {
					Send(mb, "OnDestroy");
				}
			}
			foreach (GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			coroutines.Clear();
			to_destroy.Clear();
			touching.Clear();
			mouse_target = mouse_hover = null;
			requested_scene = null;
			Input.pressed = Input.was_pressed = false;
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
		}

		//--------------------------------Engine internals--------------------------------
		internal static void Register(GameObject go) {
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> LiveObjects() {
			return objects.Where(g => !g.destroyed);
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		internal static void Awake(Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
			}
		}

		/// <summary>Awake for every component that becomes active for the first time.</summary>
		internal static void Activated(GameObject go) {
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				Awake(c);
			}
			foreach (Transform child in go.transform) {
				Activated(child.gameObject);
			}
		}

		/// <summary>A message by name on the class or its bases, whatever its visibility.</summary>
		internal static object Send(Component target, string method_name, object value = null) {
			MethodInfo method = FindMethod(target.GetType(), method_name);
			if (method == null) {
				return null;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			try {
				return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string method_name) {
			if (!methods.TryGetValue((type, method_name), out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method_name && m.GetParameters().Length <= 1);
				}
				methods[(type, method_name)] = found;
			}
			return found;
		}

		static void Report(Exception e) {
			exceptions.Add(e);
			Debug.LogError(e);
		}

		//--------------------------------Coroutines--------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>Runs the coroutine to its next yield and sets what it waits for.</summary>
		static void Step(Coroutine c) {
			while (!c.done) {
				c.frame = frame_count;
				bool more;
				try {
					more = c.routine.MoveNext();
				} catch (Exception e) {
					Report(e);
					more = false;
				}
				if (!more) {
					c.done = true;
					foreach (Coroutine waiter in c.waiters.ToArray()) {
						Step(waiter);
					}
					return;
				}
				object current = c.routine.Current;
				c.wait = current;
				if (current is WaitForSeconds w) {
					c.resume_time = Time.time + w.seconds;
					return;
				}
				Coroutine inner = current as Coroutine;
				if (current is IEnumerator nested) {
					inner = StartCoroutine(c.owner, nested);
				}
				if (inner == null) {
					return;
				}
				if (!inner.done) {
					inner.waiters.Add(c);
					return;
				}
			}
		}

		/// <summary>Coroutines stop when their object is deactivated, as in Unity.</summary>
		internal static void StopInactiveCoroutines() {
			foreach (Coroutine c in coroutines.Where(c => !c.owner.gameObject.activeInHierarchy)) {
				c.done = true;
			}
		}

		//--------------------------------Destroy--------------------------------
		internal static void Destroy(Object obj) {
			if (obj) {
				to_destroy.Add(obj);
			}
		}

		static void DestroyPending() {
			foreach (Object obj in to_destroy.ToArray()) {
				if (obj is GameObject go) {
					DestroyObject(go);
					if (go.transform.parent != null) {
						go.transform.parent.Detach(go.transform);
					}
				} else if (obj is Component c && !c.destroyed) {
					if (c.awoken) {
						Send(c, "OnDestroy");
					}
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			to_destroy.Clear();
		}

		static void DestroyObject(GameObject go) {
			if (go.destroyed) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				if (c.awoken && c is MonoBehaviour) {
					Send(c, "OnDestroy");
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) {
				DestroyObject(child.gameObject);
			}
		}

		//--------------------------------Pointer and physics--------------------------------
		/// <summary>
		/// OnMouseDown, OnMouseDrag and OnMouseUp go to the object under the pointer where the press
		/// began; OnMouseExit when the pointer leaves the object it was over.
		/// </summary>
		static void MouseEvents() {
			GameObject hover = PickObject(Input.mouse_position);
			if (mouse_hover != hover) {
				if (mouse_hover) {
					mouse_hover.SendMessage("OnMouseExit");
				}
				mouse_hover = hover;
			}
			if (Input.GetMouseButtonDown(0)) {
				mouse_target = hover;
				if (mouse_target) {
					mouse_target.SendMessage("OnMouseDown");
				}
			} else if (Input.pressed && mouse_target) {
				mouse_target.SendMessage("OnMouseDrag");
			} else if (Input.GetMouseButtonUp(0) && mouse_target) {
				mouse_target.SendMessage("OnMouseUp");
				mouse_target = null;
			}
		}

		/// <summary>
		/// The nearest collider, 3D or 2D, under the pointer, asking the cameras from the highest depth.
		/// </summary>
		static GameObject PickObject(Vector3 screen_position) {
			foreach (Camera cam in Object.FindObjectsOfType<Camera>().Where(c => c.enabled).OrderByDescending(c => c.depth)) {
				RaycastHit hit;
				bool hit3d = Physics.Raycast(cam.ScreenPointToRay(screen_position), out hit, Mathf.Infinity);
				Collider2D hit2d = Physics2D.OverlapPoint(cam.ScreenToWorldPoint(screen_position));
				if (hit2d && (!hit3d || hit2d.bounds.center.z < hit.point.z)) {
					return hit2d.gameObject;
				}
				if (hit3d) {
					return hit.collider.gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Overlapping enabled colliders on active objects: trigger messages when either is a trigger,
		/// collision messages when neither is and one has a Rigidbody.
		/// </summary>
		static void PhysicsEvents() {
			Collider[] all = Physics.Colliders().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					if (a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds) && (a.isTrigger || b.isTrigger
						|| a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)) {
						now.Add((a, b));
						PairMessage(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
					}
				}
			}
			foreach ((Collider a, Collider b) in touching) {
				if (!now.Contains((a, b))) {
					PairMessage(a, b, "Exit");
				}
			}
			touching = now;
		}

		static void PairMessage(Collider a, Collider b, string phase) {
			if (!a.gameObject || !b.gameObject) {
				return;
			}
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage("OnTrigger" + phase, b);
				b.gameObject.SendMessage("OnTrigger" + phase, a);
			} else {
				a.gameObject.SendMessage("OnCollision" + phase, new Collision(b));
				b.gameObject.SendMessage("OnCollision" + phase, new Collision(a));
			}
		}
	}
}
