// Stand-in for the Unity engine: the components and assets the game uses, with no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite {
		public string name;
	}

	public class Font {
	}

	public class AudioClip {
		public string name;
		public float length;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public class TextMesh : Component {
		public string text = string.Empty;
		public Font font;
		public Color color;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public void MovePosition (Vector3 position) {
			transform.position = position;
		}
	}

	public class Animator : Component {
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	// The speaker is standard output; a clip plays for its length in seconds of Time.time.
	public class AudioSource : Component {
		public AudioClip clip;
		private float endTime;

		public bool isPlaying { get { return Time.time < endTime; } }

		public void Play () {
			Console.WriteLine("sound: " + clip.name);
			endTime = Time.time + clip.length;
		}
	}
}
