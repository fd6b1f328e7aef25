// Stand-in for the Unity engine, not the engine: its value types, input, screen and GUI, with
// only the members that the scripts in src/ and the example call.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		// Angles in radians, turned about z, then x, then y, as Unity does.
		public static Quaternion EulerAngles (Vector3 e) {
			double cx = Math.Cos(e.x / 2), sx = Math.Sin(e.x / 2);
			double cy = Math.Cos(e.y / 2), sy = Math.Sin(e.y / 2);
			double cz = Math.Cos(e.z / 2), sz = Math.Sin(e.z / 2);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs(f);
		}
	}

	public static class Time {
		/// <summary>
		/// Time advances a fixed 0.02 s per frame here, counted from frame zero, unlike Unity's
		/// measured clock.
		/// </summary>
		public static float time { get { return Engine.frames * Engine.frameTime; } }
	}

	public enum KeyCode { None, Escape }

	// Set by the host for one frame.
	public static class Input {
		public static bool mouseButtonDown;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown (int button) {
			// Only button 0 can ever be down here; Unity answers for any button.
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}
	}

	public static class Screen {
		public static bool lockCursor;
		/// <summary>
		/// A fixed 1280×720 screen, where Unity reports the real window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture image) {
			Engine.drawn.Add(image.name + "@" + position.x + "," + position.y);
		}
	}
}
