// Stand-in for the Unity engine, not the engine: its frame loop. A host builds the objects,
// then calls Frame for each frame with its clicks and triggers; what a player would see or hear goes to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f;
		public static int frames;
		public static List<GameObject> objects = new List<GameObject>();
		// The textures drawn in the last frame, in order.
		public static List<string> drawn = new List<string>();
		internal static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();

		// Engine state is static: a new scene starts here.
		public static void Reset () {
			frames = 0;
			objects.Clear();
			drawn.Clear();
			invokes.Clear();
			Camera.main = null;
			Screen.lockCursor = false;
		}

		// Time moves on, due Invoke calls run (a float's rounding aside), each enabled script on an
		// active object runs Start once, the host's events (clicks, triggers) happen, then Update
		// and OnGUI run.
		public static void Frame (Action events = null) {
			frames++;
			drawn.Clear();
			foreach (var due in invokes.Where(i => i.Item1 <= Time.time + 0.001f).OrderBy(i => i.Item1).ToList()) {
				invokes.Remove(due);
				if (due.Item2) Call(due.Item2, due.Item3, null);
			}
			if (events != null) {
				StartScripts();
				events();
			}
			List<MonoBehaviour> live = StartScripts();
			foreach (string method in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour b in live) {
					if (b && b.gameObject.activeInHierarchy) Call(b, method, null);
				}
			}
			Input.mouseButtonDown = false;
			Input.keyDown = KeyCode.None;
		}

		static List<MonoBehaviour> StartScripts () {
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start", null);
			}
			return live;
		}

		// Messages are found by name, private methods too, as Unity does.
		internal static void Call (MonoBehaviour b, string method, object value) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Reports start with the first frame, so building a scene says nothing.
		public static void Report (string line) {
			if (frames > 0) Console.WriteLine(line);
		}
	}
}
