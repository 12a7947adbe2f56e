// Stand-in for the Unity engine: sprites, sound and text. Art and sound are blank placeholders with a
// name; what a player would hear or read is printed as a line of the log.
namespace UnityEngine {
	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class TextAsset : Object {
		public string text { get; }
		public TextAsset(string name, string text) { this.name = name; this.text = text; }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool flipX, flipY;
		public Vector2 size;
		public int sortingOrder;
		internal override void CopyFrom(Component src) {
			SpriteRenderer s = (SpriteRenderer)src;
			sprite = s.sprite; color = s.color; flipX = s.flipX; flipY = s.flipY; size = s.size; sortingOrder = s.sortingOrder; enabled = s.enabled;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		float vol = 1;
		public bool isPlaying { get; private set; }
		public float volume {
			get { return vol; }
			set {
				if (isPlaying && value != vol) { Engine.Log(gameObject.name + " volume " + value.ToString("0.###")); }
				vol = value;
			}
		}
		public void Play() {
			// isPlaying stays true until Stop is called, whereas Unity clears it when a
			// non-looping clip ends.
			isPlaying = true;
			Engine.Log(gameObject.name + " play " + (clip == null ? "-" : clip.name) + " volume " + vol.ToString("0.###") + (loop ? " loop" : ""));
		}
		public void Stop() {
			if (isPlaying) { Engine.Log(gameObject.name + " stop"); }
			isPlaying = false;
		}
		public void PlayOneShot(AudioClip c, float volumeScale) {
			// Unity plays at volumeScale times the source volume; this log shows volumeScale
			// alone.
			Engine.Log(gameObject.name + " play " + (c == null ? "-" : c.name) + " volume " + volumeScale.ToString("0.###"));
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		string value = "";
		public string text {
			get { return value; }
			set { this.value = value; Engine.Log("text " + gameObject.name + " = " + value.Replace("\n", "\\n")); }
		}
		internal override void CopyFrom(Component src) { value = ((Text)src).value; enabled = ((Text)src).enabled; }
	}
}
