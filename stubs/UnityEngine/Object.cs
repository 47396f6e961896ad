// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) and the attributes the scripts name. Plain C#, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string object_name = string.Empty;
		internal bool destroyed;

		public virtual string name {
			get { return object_name; }
			set { object_name = value; }
		}

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b) {
			bool a_null = IsNull(a), b_null = IsNull(b);
			if (a_null || b_null) {
				return a_null && b_null;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode() {
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object obj) {
			EngineHost.Destroy(obj);
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return EngineHost.LiveObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).OfType<T>().Where(c => c).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active_self = true;

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.Register(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active_self; }
		}

		public bool activeInHierarchy {
			get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active_self == value) {
				return;
			}
			// Only Awake on first activation and the coroutine stop follow, while Unity also sends
			// OnEnable or OnDisable to the object's enabled behaviours.
			active_self = value;
			if (value) {
				EngineHost.Activated(this);
			} else {
				EngineHost.StopInactiveCoroutines();
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds what [RequireComponent] asks for first, fills serialised fields as the engine's
		/// serialiser would (empty strings, lists, arrays, events), and runs Awake on an active object.
		/// </summary>
		public Component AddComponent(Type type) {
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				foreach (Type t in req.types) {
					if (t != null && GetComponent(t) == null) {
						AddComponent(t);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			JsonUtility.FillDefaults(c, 0);
			components.Add(c);
			// Only Awake runs here, while Unity also sends OnEnable to a behaviour added to an
			// active object.
			if (activeInHierarchy) {
				EngineHost.Awake(c);
			}
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (!c.destroyed && c is T t) {
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		/// <summary>
		/// A name that no component answers is skipped silently here, while Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string method_name, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) {
					EngineHost.Send(c, method_name, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string method_name, object value = null) {
			gameObject.SendMessage(method_name, value);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting this sends no OnEnable or OnDisable as Unity does, though a false value still
		/// keeps Start and Update from running in this stub's frame loop.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			return EngineHost.StartCoroutine(this, routine);
		}

		/// <summary>Starts the coroutine method of that name on this behaviour.</summary>
		public Coroutine StartCoroutine(string method_name, object value = null) {
			IEnumerator routine = EngineHost.Send(this, method_name, value) as IEnumerator;
			return routine == null ? null : EngineHost.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// Position only: position is the parent's position plus localPosition (no rotation or scale).
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform parent_transform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }

		public Transform parent {
			get { return parent_transform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform new_parent, bool worldPositionStays = true) {
			Vector3 world = position;
			if (parent_transform != null) {
				parent_transform.children.Remove(this);
			}
			parent_transform = new_parent;
			if (new_parent != null) {
				new_parent.children.Add(this);
			}
			if (worldPositionStays) {
				position = world;
			}
			if (gameObject.activeInHierarchy) {
				EngineHost.Activated(gameObject);
			} else {
				EngineHost.StopInactiveCoroutines();
			}
		}

		public Vector3 position {
			get { return parent_transform == null ? localPosition : parent_transform.position + localPosition; }
			set { localPosition = parent_transform == null ? value : value - parent_transform.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// A direct child by name, or a path such as "Common/Item".
		/// </summary>
		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		internal void Detach(Transform child) {
			children.Remove(child);
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public readonly string header;
		public HeaderAttribute(string header) {
			this.header = header;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type[] types;
		public RequireComponent(Type type, Type type2 = null, Type type3 = null) {
			types = new Type[] { type, type2, type3 };
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menu_name) {
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class DefaultExecutionOrder : Attribute {
		public readonly int order;
		public DefaultExecutionOrder(int order) {
			this.order = order;
		}
	}
}
