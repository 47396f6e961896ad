// Stand-in for the Unity engine: rendering as plain state (no renderer is drawn).
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	public class Material : Object {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Texture mainTexture { get; set; }

		public Vector2 GetTextureOffset(string property) {
			Vector2 offset;
			return offsets.TryGetValue(property, out offset) ? offset : Vector2.zero;
		}

		public void SetTextureOffset(string property, Vector2 offset) {
			offsets[property] = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component {
		public int play_count { get; private set; }
		public int clear_count { get; private set; }

		/// <summary>
		/// Clear and Play only add one to clear_count and play_count, unlike Unity, where they
		/// remove and emit particles.
		/// </summary>
		public void Clear() {
			clear_count++;
		}

		public void Play() {
			play_count++;
		}
	}
}

namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Color color = Color.white;
	}
}

namespace UnityEngine.Advertisements {

	/// <summary>Only named in using lines; nothing of the ads package is called.</summary>
	internal static class Marker {
	}
}
