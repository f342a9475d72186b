// Stand-in for Unity's cameras, renderers, textures, text, particles, GUI and UI.Image: cameras do
// real projection; the rest is plain state, and nothing is drawn. Not Unity's renderer.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject g in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					Camera c = g.GetComponent<Camera> ();
					if (c && c.enabled) {
						return c;
					}
				}
				return null;
			}
		}

		float tanHalf { get { return (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		// Screen points are pixels from the bottom left; z is the depth in front of the camera.
		public Ray ScreenPointToRay (Vector3 p) {
			return new Ray (transform.position, transform.rotation * ViewPoint (p, 1));
		}
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return transform.position + transform.rotation * ViewPoint (p, p.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 v = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			return new Vector3 ((v.x / (v.z * tanHalf * aspect) + 1) / 2 * Screen.width, (v.y / (v.z * tanHalf) + 1) / 2 * Screen.height, v.z);
		}
		Vector3 ViewPoint (Vector3 p, float depth) {
			return new Vector3 ((2 * p.x / Screen.width - 1) * tanHalf * aspect * depth, (2 * p.y / Screen.height - 1) * tanHalf * depth, depth);
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object {
		public Rect rect, textureRect;
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component {
		Material shared = new Material ();
		[NonSerialized] bool own;
		// Each renderer gets its own copy of the material on first use, as in Unity.
		public Material material {
			get {
				if (!own) {
					own = true;
					shared = new Material { name = shared.name, mainTexture = shared.mainTexture, color = shared.color };
				}
				return shared;
			}
			set { shared = value; own = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class ParticleSystem : Component {
		public float playbackSpeed = 1;
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState active = new GUIStyleState ();
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle ();
	}

	// Immediate-mode GUI: rects have their origin at the top left; a button is clicked when the
	// pointer is released inside it.
	public static class GUI {
		public static GUISkin skin;
		// Nothing is drawn; the count of textures asked for is all that is kept.
		public static int drawn;
		public static void DrawTexture (Rect position, Texture image) { drawn++; }
		public static bool Button (Rect position, string text) {
			return Input.GetMouseButtonUp (0) && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour { }
}
