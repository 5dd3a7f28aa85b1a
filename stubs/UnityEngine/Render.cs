// A plain stand-in for the Unity engine's animation, sound, pictures and UI, not the engine: there is no
// renderer and no sound card; each part keeps the state that the scripts set and read.
using System.Linq;

namespace UnityEngine {
	// Plays the named clip for one second.
	public class Animation : Behaviour {
		string clip;
		float end;
		public bool isPlaying { get { return clip != null && Time.time < end; } }
		public bool Play(string animation) { clip = animation; end = Time.time + 1f; return true; }
		public void CrossFade(string animation) { Play(animation); }
		public bool IsPlaying(string name) { return isPlaying && clip == name; }
		public void Stop() { clip = null; }
	}

	public class AudioSource : Behaviour {
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour {
		public float intensity = 1f;
	}

	public static class RenderSettings {
		public static Color ambientLight;
		public static Material skybox = new Material();
	}

	public class Material : Object {
		public Color color = new Color(1f, 1f, 1f);
		// No shader reads it: there is no renderer.
		public void SetFloat(string name, float value) { }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class LineRenderer : Renderer {
		// No renderer draws the line.
		public void SetPosition(int index, Vector3 position) { }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Behaviour {
		// The enabled camera on the active object tagged "MainCamera".
		public static Camera main {
			get { return Engine.world.Where(g => g.live && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class Canvas : Behaviour {
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f);
		public float fillAmount = 1f;
	}
}
