// A stand-in for the Unity engine, not the engine itself: no renderer, sound or network; it keeps
// what the scripts set and records what the GUI draws.
using System.Linq;

namespace UnityEngine {
	public enum PrimitiveType { Cube }

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class Material : Object {
		public Color color = new Color(1f, 1f, 1f);

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			color = source.color;
		}
	}

	public class Font : Object {
	}

	public class Renderer : Component {
		private Material shared = new Material();
		private bool own;

		// Each renderer gets its own copy of the material on first use, as the engine does.
		public Material material {
			get {
				if (!own) {
					shared = new Material(shared);
					own = true;
				}
				return shared;
			}
			set {
				shared = value;
				own = false;
			}
		}

		internal override Component copy(GameObject owner) {
			Renderer copy = (Renderer)base.copy(owner);
			copy.own = false;
			return copy;
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5f;
		public bool orthographic;

		// The scene's camera tagged "MainCamera".
		public static Camera main {
			get { return Engine.scene.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 576; } }
	}

	public class GUIStyle {
		public int fontSize;
		public Font font;
		public TextAnchor alignment;

		public GUIStyle() {
		}

		public GUIStyle(GUIStyle other) {
			fontSize = other.fontSize;
			font = other.font;
			alignment = other.alignment;
		}
	}

	public class GUISkin : ScriptableObject {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) {
			Engine.drawn.Add(new Engine.Drawn { rect = position, text = text, fontSize = style.fontSize });
		}

		// There is no mouse, so a button is never clicked.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Label(position, text, style);
			return false;
		}
	}

	public class WWW {
	}
}
