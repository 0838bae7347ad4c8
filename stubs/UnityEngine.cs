// Plain stand-in for the Unity engine, not Unity: only the members the scripts call, a frame loop
// (Engine.Run) and a scene list (SceneManager.scenes). What a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion { }

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class GameObject {
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public void SetActive(bool value) { activeSelf = value; }
		public static GameObject Find(string name) { return scene.Find(o => o.activeSelf && o.name == name); }
	}

	public class Component {
		public GameObject gameObject;
		public bool enabled = true;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
		public static void print(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Removes the object at once, while Unity delays actual destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(GameObject o) { GameObject.scene.Remove(o); }
	}

	public class Animation : Component {
		public void Play(string clip) { Console.WriteLine(gameObject.name + " plays " + clip); }
	}

	public class AudioSource : Component {
		public void Play() { Console.WriteLine(gameObject.name + " sound plays"); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 1/32 s and writable here, unlike Unity, where deltaTime is read-only and
		/// measured each frame.
		/// </summary>
		public static float deltaTime = 1f / 32, time;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this process, unlike Unity's PlayerPrefs, which saves
		/// them to disk between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>
	/// The player loop. Each frame: Start once for every enabled component of an active object, then
	/// Update for each still enabled, active and in the scene; game time moves on and the coroutines
	/// whose wait is over resume.
	/// </summary>
	public static class Engine {
		static List<(MonoBehaviour owner, IEnumerator routine, float wake)> waiting = new();

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Call(Component c, string message) {
			c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
		}

		public static void Run(float seconds) {
			for (int frames = (int)(seconds / Time.deltaTime); frames > 0; frames--) {
				var live = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
				foreach (var c in live.Where(c => c.enabled && !c.started)) {
					c.started = true;
					Call(c, "Start");
				}
				foreach (var c in live.Where(c => c.enabled && c.gameObject.activeSelf && GameObject.scene.Contains(c.gameObject)))
					Call(c, "Update");
				Time.time += Time.deltaTime;
				foreach (var w in waiting.Where(w => w.wake <= Time.time).ToList()) {
					waiting.Remove(w);
					if (GameObject.scene.Contains(w.owner.gameObject)) Step(w.owner, w.routine);
				}
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string current;
		public static void LoadScene(string sceneName) {
			// Clears the objects and builds the new scene at once, while Unity completes a
			// LoadScene call in the next frame.
			GameObject.scene.Clear();
			current = sceneName;
			scenes[sceneName]();
		}
	}
}

namespace UnityEngine.AI {
	/// <summary>Plain stand-in for navigation: moves straight toward the destination at speed until stopped.</summary>
	public class NavMeshAgent : Component {
		public float speed;
		Vector3? destination;
		bool stopped;
		public void SetDestination(Vector3 target) { destination = target; }
		public void Stop() { stopped = true; }
		void Update() {
			if (stopped || destination == null) return;
			var p = transform.position;
			transform.position = Vector3.Lerp(p, destination.Value, speed * Time.deltaTime / Vector3.Distance(p, destination.Value));
		}
	}
}
