// Stand-in for the Unity engine's runtime: the frame loop, levels, physics, time, input, resources, prefs and log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the loaded level: the host registers one builder a level, loads one and runs frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<Action> levels = new List<Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static int pendingLevel = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load (int level)
		{
			objects = new List<GameObject>();
			destroyed.Clear();
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = level;
			Console.WriteLine("level " + level);
			levels[level]();
			Wake(objects);
		}

		public static void Run (float seconds)
		{
			for (int i = (int) Math.Round(seconds * 60); i > 0 && !quit; i--)
			{
				Frame();
			}
		}

		/// <summary>
		/// Start before a script's first Update, Update of enabled scripts on active objects, then
		/// triggers, destroys and a level load asked for in this frame.
		/// </summary>
		public static void Frame ()
		{
			MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started && Running(s)).ToArray())
			{
				Wake(script);
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started && Running(script)) Call(script, "Update");
			}
			Triggers();
			foreach (GameObject gameObject in destroyed) Remove(gameObject);
			destroyed.Clear();
			Input.down = KeyCode.None;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static bool Running (MonoBehaviour script)
		{
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Wake (MonoBehaviour script)
		{
			if (script.awoken) return;
			script.awoken = true;
			Call(script, "Awake");
		}

		static void Wake (IEnumerable<GameObject> list)
		{
			foreach (GameObject gameObject in list.Where(o => o.activeInHierarchy).ToArray())
			{
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray()) Wake(script);
			}
		}

		internal static void Call (object target, string method, object argument = null)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { argument }, null);
			}
		}

		/// <summary>
		/// Copies the object, its children and their components; the copy is active and its scripts
		/// wake at once.
		/// </summary>
		internal static GameObject Clone (GameObject original, Vector3? position, Quaternion rotation)
		{
			List<GameObject> copies = new List<GameObject>();
			GameObject clone = Copy(original, null, copies);
			clone.active = true;
			if (position != null)
			{
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation;
			}
			Wake(copies);
			return clone;
		}

		static GameObject Copy (GameObject original, Transform parent, List<GameObject> copies)
		{
			GameObject copy = new GameObject(original.name) { layer = original.layer, tag = original.tag, active = original.active };
			copies.Add(copy);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components)
			{
				Component clone = component.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) script.awoken = script.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void Remove (GameObject gameObject)
		{
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform) Remove(child.gameObject);
		}

		internal static IEnumerable<Collider> Colliders ()
		{
			return objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null);
		}

		/// <summary>
		/// Each pair of colliders that starts to overlap in this frame tells both objects once.
		/// </summary>
		static void Triggers ()
		{
			Collider[] colliders = Colliders().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			}
			touching = now;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active collider that the ray passes through.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Engine.Colliders())
			{
				Vector3 toCentre = collider.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float apart = toCentre.magnitude * toCentre.magnitude - along * along;
				if (along < 0f || apart > collider.radius * collider.radius) continue;
				float distance = along - (float) Math.Sqrt(collider.radius * collider.radius - apart);
				if (distance < nearest)
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	/// <summary>
	/// A fixed frame of 1/60 s, scaled.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>
	/// The host sets the key that goes down in the next frame.
	/// </summary>
	public static class Input
	{
		public static KeyCode down;

		public static bool GetKeyDown (KeyCode key)
		{
			return down == key;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Files under Resources/ beside the assembly, named without their extension.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (file.EndsWith(".txt")) return new TextAsset { name = path, text = File.ReadAllText(file) };
			return new AudioClip { name = path };
		}
	}

	/// <summary>
	/// Kept in memory only.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Done at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit ()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}
}
