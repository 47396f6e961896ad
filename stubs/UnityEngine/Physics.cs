// Stand-in for the Unity engine: cameras and hit testing. Colliders are axis-aligned boxes in world
// space; cameras map the screen orthographically, the screen's centre at the camera's position,
// looking along +z.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		/// <summary>Half the screen's height in world units.</summary>
		public float orthographicSize = 5f;
		public float depth;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main {
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		float UnitsPerPixel {
			get { return 2f * orthographicSize / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward);
		}
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		public Bounds bounds {
			get { return new Bounds(transform.position + center, size); }
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
		public Vector3 center { get; set; }
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		public Bounds bounds {
			get { return new Bounds(transform.position + center, new Vector3(size.x, size.y, 0f)); }
		}
	}

	/// <summary>
	/// Nothing here moves or falls under gravity, unlike Unity's Rigidbody; the stub's engine only
	/// checks whether one is present when it picks collision messages.
	/// </summary>
	public class Rigidbody : Component {
	}

	public class Collision {
		public readonly Collider collider;

		public Collision(Collider collider) {
			this.collider = collider;
		}

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		internal static IEnumerable<Collider> Colliders() {
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) {
			return Raycast(ray, out hit, Mathf.Infinity);
		}

		/// <summary>The nearest enabled collider on an active object along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float max_distance) {
			hit = new RaycastHit();
			float best = max_distance;
			bool found = false;
			foreach (Collider c in Colliders()) {
				float t;
				if (Slab(ray, c.bounds, out t) && t <= best) {
					best = t;
					found = true;
					hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
				}
			}
			return found;
		}

		static bool Slab(Ray ray, Bounds b, out float t_near) {
			// The search starts at t = 0, so a ray whose origin lies inside a box hits it at
			// distance 0, while Unity's Raycast does not report colliders that the ray starts
			// inside.
			float t_min = 0f, t_max = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z };
			float[] hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0f) {
					if (o[i] < lo[i] || o[i] > hi[i]) {
						t_near = 0f;
						return false;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				t_min = System.Math.Max(t_min, System.Math.Min(t1, t2));
				t_max = System.Math.Min(t_max, System.Math.Max(t1, t2));
			}
			t_near = t_min;
			return t_min <= t_max;
		}
	}

	public static class Physics2D {
		/// <summary>The nearest (lowest z) enabled 2D collider on an active object holding the point.</summary>
		public static Collider2D OverlapPoint(Vector2 point) {
			return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled)
				.Where(c => point.x >= c.bounds.min.x && point.x <= c.bounds.max.x && point.y >= c.bounds.min.y && point.y <= c.bounds.max.y)
				.OrderBy(c => c.bounds.center.z).FirstOrDefault();
		}
	}
}
