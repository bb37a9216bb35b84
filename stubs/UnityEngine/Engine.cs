// Stand-in for the Unity engine: maths, time, input, random, log and level loading, set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public void Set (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public Vector3 normalized {
			get {
				float m = (float)Math.Sqrt(x * x + y * y + z * z);
				return m > 0 ? new Vector3(x / m, y / m, z / m) : new Vector3(0, 0, 0);
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public static class Mathf {
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Min (float a, float b) { return Math.Min(a, b); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Input {
		private static HashSet<string> held = new HashSet<string>();
		private static HashSet<string> down = new HashSet<string>();

		// Set by the host each frame: the buttons held, and whether they have just gone down.
		public static void SetButtons (IEnumerable<string> buttons, bool pressed) {
			held = new HashSet<string>(buttons);
			down = pressed ? held : new HashSet<string>();
		}

		public static bool GetButtonDown (string buttonName) {
			return down.Contains(buttonName);
		}

		// "Horizontal" + s is 1 while "Right" + s is held and -1 while "Left" + s is.
		public static float GetAxisRaw (string axisName) {
			string s = axisName.Substring("Horizontal".Length);
			return (held.Contains("Right" + s) ? 1 : 0) - (held.Contains("Left" + s) ? 1 : 0);
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Application {
		// The level asked for, -1 for none; the host loads it at the end of the frame.
		public static int requestedLevel = -1;

		public static void LoadLevel (int index) {
			requestedLevel = index;
		}
	}
}
