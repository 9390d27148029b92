// Stand-in of Unity 4's engine (UnityEngine), not the engine: the frame loop, level loading, time, input, settings and
// resources. Engine is the stand-in's own side for the start (example/): it builds scenes, feeds input, runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float due; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static string levelToLoad;
		static int frameCount;

		//the host's part: it builds a scene by name, and sets the input of each frame
		public static Action<string> buildScene;
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static float scrollWheel;
		public static bool quit;

		public static void Reset(string prefsFile)
		{
			objects.Clear(); destroys.Clear(); routines.Clear();
			levelToLoad = null; quit = false; frameCount = 0;
			touches = new Touch[0]; mousePosition = Vector3.zero; scrollWheel = 0;
			Time.time = 0; Time.timeScale = 1;
			Application.platform = RuntimePlatform.Android;
			AudioListener.volume = 1;
			// The generator is seeded with 0, so every run draws the same numbers, where Unity
			// seeds its generator at random.
			Random.random = new System.Random(0);
			PlayerPrefs.load(prefsFile);
		}

		//Application.LoadLevel's work: all but the kept objects go, the named scene is built and woken
		public static void Load(string level)
		{
			foreach (GameObject o in objects.Where(o => !o.transform.parent && !o.kept).ToList()) destroy(o);
			Application.loadedLevelName = level;
			int first = objects.Count;
			buildScene(level);
			foreach (GameObject o in objects.Skip(first).ToList()) awake(o);
		}

		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
		}

		public static void Frame()
		{
			frameCount++;
			// Each frame counts 0.02 s scaled by timeScale, whatever real time it took, where
			// Unity measures the time between frames.
			Time.deltaTime = 0.02F * Time.timeScale;
			Time.time += Time.deltaTime;
			// Bodies move only by velocity and drag: there is no gravity and no collision between
			// them, and angularVelocity never turns them, unlike Unity's physics.
			foreach (Rigidbody body in behaviours<Rigidbody>().Where(b => !b.isKinematic))
			{
				body.velocity = body.velocity * Mathf.Max(0, 1 - body.drag * Time.deltaTime);
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			foreach (MonoBehaviour b in behaviours<MonoBehaviour>().Where(b => !b.started && b.enabled)) { b.started = true; call(b, "Start", null); }
			foreach (MonoBehaviour b in behaviours<MonoBehaviour>().Where(b => b.started && b.enabled && !b.gone)) call(b, "Update", null);
			foreach (Routine r in routines.ToList())
				if (r.frame < frameCount && Time.time >= r.due && routines.Remove(r) && r.owner) step(r);
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) { destroys.Remove(d); destroy(d.target); }
			if (levelToLoad != null) { string level = levelToLoad; levelToLoad = null; Load(level); }
		}

		static List<T> behaviours<T>() where T : Component { return objects.SelectMany(o => o.components.OfType<T>()).ToList(); }

		static void awake(GameObject o) { foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) call(b, "Awake", null); }

		static void destroy(Object target)
		{
			if (!target) return;
			target.gone = true;
			if (target is Component c) { c.gameObject.components.Remove(c); return; }
			GameObject o = (GameObject)target;
			objects.Remove(o);
			o.transform.parent = null;
			foreach (Transform child in o.transform.children.ToList()) destroy(child.gameObject);
			foreach (Component k in o.components) k.gone = true;
		}

		//calls a script's method by name, with or without its parameter; one that returns IEnumerator runs as a coroutine
		internal static bool call(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= (args == null ? 0 : 1));
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine) startCoroutine(b, routine);
			}
			catch (TargetInvocationException e) { Debug.Log(b.GetType().Name + "." + name + ": " + e.InnerException); }
			return true;
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator steps) { step(new Routine { owner = owner, steps = steps }); }

		static void step(Routine r)
		{
			try { if (!r.steps.MoveNext()) return; }
			catch (Exception e) { Debug.Log(r.owner.GetType().Name + " coroutine: " + e); return; }
			r.frame = frameCount;
			// Only WaitForSeconds delays a coroutine; any other yielded value, a nested coroutine
			// included, resumes it on the next frame, where Unity waits for the nested one to
			// finish.
			r.due = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(r);
		}

		internal static GameObject instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = clone(original, copies);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			//references inside the original now point into the copy
			foreach (Component c in copies.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && copies.ContainsKey(o)) f.SetValue(c, copies[o]);
			foreach (GameObject o in copies.Values.OfType<GameObject>()) awake(o);
			return copy;
		}

		static GameObject clone(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.copy();
				k.gameObject = copy;
				k.cloned();
				copy.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in original.transform.children) clone(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		public static string show(object value)
		{
			if (value is Object o) return o ? o.name : "null";
			if (value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
			return value == null ? "null" : value.ToString();
		}
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		/// <summary>
		/// The URL is printed instead of opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); Engine.quit = true; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 800 by 480, where Unity reports the device's size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? Engine.scrollWheel : 0; }
	}

	//keys kept in a plain text file, one "key=value" a line: read at start, written by Save
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> keys = new SortedDictionary<string, int>();
		static string file;

		internal static void load(string path)
		{
			file = path;
			keys.Clear();
			if (File.Exists(file))
				foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2)) keys[pair[0]] = int.Parse(pair[1]);
		}

		public static int GetInt(string key) { return keys.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { keys[key] = value; }
		public static void Save() { File.WriteAllLines(file, all()); }
		public static IEnumerable<string> all() { return keys.Select(k => k.Key + "=" + k.Value); }
	}

	public class Texture : Object { }

	//the game's art is not in the project: each name gives one blank placeholder texture
	public static class Resources
	{
		static readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public static Object Load(string path)
		{
			// This never gives null, where Unity gives null for a path with no asset.
			if (!textures.ContainsKey(path)) textures[path] = new Texture { name = path };
			return textures[path];
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Random
	{
		internal static System.Random random = new System.Random(0);
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static Vector3 onUnitSphere { get { return new Vector3(value - 0.5F, value - 0.5F, value - 0.5F).normalized; } }
	}
}
