// Stand-in for the Unity engine: only what the game's scripts call, and Host, the engine's side
// that a host program drives (levels, frames, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		/// <summary>
		/// Keeps the angles as given; Unity builds a real rotation, and its eulerAngles read back
		/// in 0 to 360, so -90 returns as 270.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class GameObject {
		public string name;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public static GameObject Find(string name) { return Host.objects.Find(o => o.name == name); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal List<Component> GetComponents() { return components.ToList(); }

		/// <summary>Calls the named method, public or not, on every component that has it.</summary>
		public void SendMessage(string methodName) {
			// A name no component has is skipped silently; Unity's SendMessage reports an error
			// for a message with no receiver by default.
			foreach (Component c in GetComponents()) Host.Call(c, methodName);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		public static bool fullScreen = true;
		public static ScreenOrientation orientation;
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Fixed frame length here; Unity measures deltaTime anew each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	/// <summary>Kept in a file in the working folder, so a later start reads what an earlier one stored.</summary>
	public static class PlayerPrefs {
		/// <summary>
		/// Stored as key=value lines in a file in the working folder, and ints only; Unity keeps
		/// PlayerPrefs in a platform store and also holds floats and strings.
		/// </summary>
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load() {
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key) {
			Load().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		/// <summary>Drops the loaded level's objects and coroutines and builds level index through Host.levels.</summary>
		public static void LoadLevel(int index) {
			Console.WriteLine("LoadLevel " + index);
			Host.objects.Clear();
			Host.routines.Clear();
			Host.levels(index);
		}
	}

	/// <summary>The engine's side, for the host program: it registers the levels and lets game time pass.</summary>
	public static class Host {
		public static Action<int> levels;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>Lets seconds of game time pass in frames: Start once, Update on enabled behaviours, then due coroutines.</summary>
		public static void Run(float seconds) {
			for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--) {
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour b in objects.ToList().SelectMany(o => o.GetComponents()).OfType<MonoBehaviour>()) {
					if (!b.enabled || !objects.Contains(b.gameObject)) continue;
					if (started.Add(b)) Call(b, "Start");
					Call(b, "Update");
				}
				foreach (var r in routines.ToList())
					if (r.wake <= Time.time + Time.deltaTime / 2 && routines.Remove(r)) Resume(r.owner, r.routine);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		internal static void Call(Component c, string method) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) m.Invoke(c, null);
		}
	}
}
