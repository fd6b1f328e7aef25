// Stand-in for the Unity engine, not the engine: only the objects and components that the
// scripts in src/ and the example call. Engine.cs runs the frames; Values.cs holds the rest.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool Gone { get { return destroyed; } }

		// As in Unity, a missing or destroyed object tests false.
		public static implicit operator bool (Object o) {
			return o != null && !o.Gone;
		}

		/// <summary>
		/// Marks the object gone and takes a component off its object at once, where Unity destroys
		/// only after the current Update loop.
		/// </summary>
		public static void Destroy (Object o) {
			o.destroyed = true;
			Component c = o as Component;
			if (c != null) {
				c.gameObject.components.Remove(c);
			} else {
				Engine.Report(o.name + " destroyed");
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal override bool Gone { get { return destroyed || (transform.parent != null && transform.parent.gameObject.Gone); } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value) {
			if (value != active) Engine.Report(name + (value ? " active" : " inactive"));
			active = value;
		}

		// Calls the method of that name, private ones too, on each script of this object.
		public void SendMessage (string method, object value = null) {
			// A method missing on every script is ignored here, where Unity's SendMessage by
			// default logs an error.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				Engine.Call(b, method, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		internal override bool Gone { get { return destroyed || gameObject.Gone; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string method, float delay) {
			Engine.invokes.Add(Tuple.Create(Time.time + delay, this, method));
		}

		// Unity's log.
		public static void print (object message) {
			Console.Error.WriteLine(message);
		}
	}

	// A position relative to the parent, without rotation or scale; the parent also holds an
	// object's scripts still while it is inactive.
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Renderer : Component {
		bool shown = true;

		public bool enabled {
			get { return shown; }
			set {
				if (value != shown) Engine.Report(name + (value ? " shown" : " hidden"));
				shown = value;
			}
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing;

		public void Play () {
			playing = true;
			PlayOneShot(clip);
		}

		public void Stop () {
			if (playing) Engine.Report("stop " + clip.name + " on " + name);
			playing = false;
		}

		public void PlayOneShot (AudioClip c) {
			Engine.Report("sound " + c.name + " on " + name);
		}
	}

	public class AudioClip : Object {
	}

	public class Animator : Behaviour {
		string state;

		public void Play (string stateName) {
			if (stateName != state) Engine.Report("animation " + stateName + " on " + name);
			state = stateName;
		}
	}

	public class Collider : Component {
	}

	public class CharacterController : Collider {
		public bool isGrounded = true;
		public Vector3 velocity;
	}

	public class Camera : Behaviour {
		public static Camera main;
		public Color backgroundColor;
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}
}
