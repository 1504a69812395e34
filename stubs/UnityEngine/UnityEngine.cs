// A plain stand-in for the Unity engine, not Unity: only what the game's scripts and the start call,
// with scenes, frames, input, trigger contacts and gravity done simply in plain C#.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The host's side: scenes registered by name and frames played from the keys held in them.
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static string sceneName;
		public static bool quit;
		internal static string next;
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Load (string name) {
			objects.Clear ();
			destroyed.Clear ();
			touching.Clear ();
			next = null;
			sceneName = name;
			scenes[name] ();
		}

		public static void Frame (params string[] keys) {
			Input.previous = Input.keys;
			Input.keys = new HashSet<string> (keys);
			foreach (var behaviour in Running<MonoBehaviour> ())
				if (!behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			Physics ();
			foreach (var behaviour in Running<MonoBehaviour> ())
				if (behaviour.started)
					Send (behaviour, "Update");
			objects.RemoveAll (Dead);
			destroyed.Clear ();
			if (next != null)
				Load (next);
		}

		static List<T> Running<T> () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		// Unity's messages are private methods, found by name.
		static void Send (MonoBehaviour behaviour, string message, params object[] args) {
			behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, args);
		}

		static bool Dead (GameObject o) {
			return destroyed.Contains (o) || o.transform.parent != null && Dead (o.transform.parent.gameObject);
		}

		static void Physics () {
			foreach (var body in Running<Rigidbody> ()) {
				var position = body.transform.position;
				// In this stub, gravity acts on every running body and the ground is fixed at y =
				// 0; Unity has no such floor.
				body.speed -= 9.81f * Time.deltaTime;
				position.y += body.speed * Time.deltaTime;
				if (position.y <= 0) {
					position.y = 0;
					body.speed = 0;
				}
				body.transform.position = position;
			}
			var colliders = Running<Collider> ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					var d = a.transform.position + b.transform.position * -1f;
					// Two colliders touch when their centres are less than 1 apart, whatever their
					// shape, and every contact counts as a trigger; Unity tests the collider
					// shapes and only triggers.
					if (d.x * d.x + d.y * d.y + d.z * d.z >= 1)
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour> ())
						Send (behaviour, "OnTriggerEnter", b);
					foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour> ())
						Send (behaviour, "OnTriggerEnter", a);
				}
			touching = now;
		}

		internal static GameObject Copy (GameObject original, Transform parent) {
			var copy = new GameObject (original.name) { activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.local = original.transform.local;
			copy.transform.rotation = original.transform.rotation;
			foreach (var component in original.components.Skip (1))
				copy.components.Add (component.Clone (copy));
			foreach (var child in original.children.ToList ())
				Copy (child, copy.transform);
			return copy;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 left => new Vector3 (-1, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal IEnumerable<GameObject> children => Engine.objects.Where (o => o.transform.parent == transform);

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			// This stub also searches inactive children, unlike Unity's default, which skips
			// inactive objects.
			return new[] { GetComponent<T> () }.Concat (children.Select (c => c.GetComponentInChildren<T> ())).FirstOrDefault (c => c != null);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		internal bool started;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();

		internal Component Clone (GameObject owner) {
			var copy = (Component) MemberwiseClone ();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}

		// Takes the object and its children out at the end of the frame.
		public static void Destroy (GameObject obj) {
			Engine.destroyed.Add (obj);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = Engine.Copy (original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Transform parent;
		public Quaternion rotation;
		internal Vector3 local;

		public Vector3 position {
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value + parent.position * -1f;
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		internal float speed;
	}

	public class Canvas : Component {
	}

	public class Camera : Component {
		/// <summary>
		/// Takes the first object holding a Camera, active or not and whatever its tag; Unity takes
		/// an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
	}

	public class AudioClip {
		public string name;
	}

	// No sound device: the speaker is a line of output.
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public enum KeyCode { A, D, W, LeftArrow, RightArrow, UpArrow, Space }

	public static class Input {
		internal static HashSet<string> keys = new HashSet<string> (), previous = new HashSet<string> ();
		public static bool anyKey => keys.Count > 0;
		public static bool anyKeyDown => !keys.IsSubsetOf (previous);

		public static bool GetKey (string name) => keys.Contains (name);
		public static bool GetKey (KeyCode key) => GetKey (Name (key));
		public static bool GetKeyDown (KeyCode key) => GetKey (key) && !previous.Contains (Name (key));
		static string Name (KeyCode key) => key.ToString ().ToLower ();
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.next = name;
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Time {
		/// <summary>
		/// A fixed 0.1-second step every frame in this stub; in Unity, deltaTime is measured and
		/// varies per frame.
		/// </summary>
		public const float deltaTime = 0.1f;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
