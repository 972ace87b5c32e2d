// Stand-in for Unity 4's UnityEngine: the members that the scripts in src/ call, and what the example
// needs to do Unity's part. Application.Frame is the engine's player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { A, D, M, Space, Escape, Return }

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 up = new Vector3(0, 1), down = new Vector3(0, -1);

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Turns about z, then x, then y, as Unity does.
		public static Quaternion Euler(Vector3 degrees) {
			return Turn(0, 1, 0, degrees.y) * Turn(1, 0, 0, degrees.x) * Turn(0, 0, 1, degrees.z);
		}

		static Quaternion Turn(float x, float y, float z, float degrees) {
			float s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, z, w); }
	}

	public struct Color {
		public float a;

		/// <summary>
		/// Only alpha is kept; r, g and b are ignored, unlike Unity's Color, which stores all four.
		/// </summary>
		public Color(float r, float g, float b, float a) { this.a = a; }
	}

	public class Material { public Color color; }

	public class GameObject {
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
		/// </summary>
		public string name, tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				script.Call(methodName, value);
			}
		}

		public static GameObject Find(string name) { return Application.scene.Find(o => o.name == name); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		/// <summary>
		/// Moves in world axes and ignores rotation, whereas Unity's Translate(Vector3) moves in
		/// the object's own space.
		/// </summary>
		public void Translate(Vector3 v) { position = new Vector3(position.x + v.x, position.y + v.y, position.z + v.z); }

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
	}

	public class Renderer : Component {
		/// <summary>
		/// A plain field, while Unity's renderer.material gives the renderer its own copy of the
		/// material on first access.
		/// </summary>
		public Material material = new Material();
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	public class Animator : Behaviour {
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public bool playback;

		public int GetInteger(string name) { return integers.GetValueOrDefault(name); }

		public void SetInteger(string name, int value) { integers[name] = value; }

		public void StartPlayback() { playback = true; }

		public void StopPlayback() { playback = false; }
	}

	public static class Input {
		internal static KeyCode[] held = { }, down = { };

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Time { public static float deltaTime; }

	public static class Debug {
		/// <summary>
		/// Writes to standard output, where Unity writes to its console and log.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Application {
		// The build settings' levels, and what builds a level's scene when it is loaded.
		public static string[] levels;
		public static Action<string> buildScene;
		public static bool quit;
		internal static List<GameObject> scene = new List<GameObject>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get { return levels[loadedLevel]; } }
		public static int levelCount { get { return levels.Length; } }

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(levels, name)); }

		// The scene ends at once; scripts that this frame has begun still finish it.
		public static void LoadLevel(int index) {
			loadedLevel = index;
			scene.Clear();
			touching.Clear();
			buildScene(levels[index]);
		}

		/// <summary>
		/// Only sets the flag that ends Main's loop; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { quit = true; }

		// One frame: the keys held, each enabled script's Start before its first Update, then Update, then
		// OnTriggerEnter on both objects of each pair of colliders whose boxes have just begun to overlap.
		public static void Frame(float deltaTime, params KeyCode[] keys) {
			Time.deltaTime = deltaTime;
			Input.down = keys.Except(Input.held).ToArray();
			Input.held = keys;
			MonoBehaviour[] scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in scripts) {
				script.Call("Update");
			}
			GameObject[] colliders = scene.Where(o => o.GetComponent<Collider>() != null).ToArray();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					if (Overlap(colliders[i].transform, colliders[j].transform)) {
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			// Fires for any two overlapping Collider objects, while Unity also needs a trigger
			// collider and a Rigidbody.
			foreach ((GameObject a, GameObject b) in now.Except(touching).ToArray()) {
				a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
				b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
			}
			touching = now;
		}

		// A box is position ± localScale / 2.
		static bool Overlap(Transform a, Transform b) {
			return Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
				&& Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y
				&& Math.Abs(a.position.z - b.position.z) * 2 < a.localScale.z + b.localScale.z;
		}
	}
}
