// Stand-in for the Unity engine (UnityEngine): time, input, saved preferences, the application and
// its scenes, and Host, the small entry by which the example (and the tests) play the engine's part:
// register and load scenes, step frames, give the player's input and read the sounds played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static bool held, clicked, tapped;

		public static float GetAxis (string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		// A touch counts as the mouse's first button, as Unity does by default.
		public static bool GetMouseButton (int button) { return held || clicked || touches.Count > 0; }
		public static bool GetMouseButtonDown (int button) { return clicked || touches.Exists(t => t.phase == TouchPhase.Began); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static Vector3 acceleration { get { return Vector3.zero; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }

		public static void Save ()
		{
			var lines = new List<string>();
			foreach (var p in values) lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(Host.prefsPath, lines);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static SystemLanguage systemLanguage { get { return Host.language; } }
		public static void LoadLevel (int index) { Host.pending = index; }
		public static void Quit () { Host.quit = true; }
	}

	public static class Host
	{
		public static int screenWidth = 1280, screenHeight = 720;
		public static SystemLanguage language = SystemLanguage.English;
		public static bool quit;
		// The names of the clips played, in order; the host reads and clears it.
		public static readonly List<string> sounds = new List<string>();
		internal static string prefsPath;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		internal static int pending = -1;
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static bool building;
		static int frame;

		internal class Coroutine
		{
			public IEnumerator routine;
			public MonoBehaviour owner;
			float until;
			int since;

			public bool Ready { get { return frame > since && Time.time >= until; } }

			public bool Advance ()
			{
				if (!routine.MoveNext()) return false;
				var wait = routine.Current as WaitForSeconds;
				until = Time.time + (wait == null ? 0 : wait.seconds);
				since = frame;
				return true;
			}
		}

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		// Preferences are read from this file now and written to it by PlayerPrefs.Save.
		public static void UsePrefs (string path)
		{
			prefsPath = path;
			PlayerPrefs.values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) {
					string[] kv = line.Split('=');
					PlayerPrefs.values[kv[0]] = int.Parse(kv[1]);
				}
		}

		public static void Seed (int seed) { Random.generator = new System.Random(seed); }

		public static void Register (int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		// Destroys every scene object and builds the scene; static fields keep their values.
		public static void Load (int index)
		{
			foreach (GameObject go in objects.ToArray()) Kill(go, false);
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			overlaps.Clear();
			pending = -1;
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			building = true;
			scenes[index].Value();
			building = false;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Wake(go);
		}

		// Takes an object built for the scene out of it: it is kept, runs nothing and is not found.
		public static void Prefab (GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		public static void Run (float seconds, float frameLength = 1 / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f && !quit; t += frameLength) Step(frameLength);
		}

		// One frame: a scene load that was asked for, Start for new behaviours, triggers, Update,
		// coroutines and invokes, then the destroys that are due.
		public static void Step (float seconds)
		{
			if (pending >= 0) Load(pending);
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			var live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components) if (c is MonoBehaviour b) live.Add(b);
			foreach (Behaviour b in live)
				if (Running(b) && !b.started) { b.started = true; b.Call("Start", null); }
			Triggers();
			foreach (Behaviour b in live) if (Running(b) && b.started) b.Call("Update", null);
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner.destroyed) coroutines.Remove(co);
				else if (co.Ready && !co.Advance()) coroutines.Remove(co);
			foreach (Invoke inv in invokes.ToArray())
				if (inv.owner.destroyed) invokes.Remove(inv);
				else if (Time.time >= inv.next) { inv.next += inv.rate; inv.owner.Call(inv.method, null); }
			foreach (var d in destroys.ToArray())
				if (d.Key <= Time.time) { destroys.Remove(d); Kill(d.Value, true); }
			Input.keys.Clear();
			Input.clicked = false;
			if (Input.tapped) { Input.touches.Clear(); Input.tapped = false; }
		}

		static bool Running (Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Triggers ()
		{
			var colliders = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy) foreach (Component c in go.components) if (c is Collider k) colliders.Add(k);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a || !b || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					string message = overlaps.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					now.Add((a, b));
					a.gameObject.SendMessage(message, b);
					b.gameObject.SendMessage(message, a);
				}
			overlaps = now;
		}

		internal static void Wake (GameObject go)
		{
			if (building || !go.activeInHierarchy || !objects.Contains(go)) return;
			foreach (Component c in go.components.ToArray())
				if (!c.awoken) { c.awoken = true; c.Call("Awake", null); }
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void Kill (Object o, bool detach)
		{
			o.destroyed = true;
			if (o is Component c) { c.gameObject.components.Remove(c); return; }
			var go = (GameObject)o;
			foreach (Component k in go.components) k.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject, false);
			if (detach) go.transform.parent = null;
			objects.Remove(go);
		}

		internal static GameObject Find (Predicate<GameObject> match)
		{
			foreach (GameObject go in objects) if (go.activeInHierarchy && match(go)) return go;
			return null;
		}

		internal static GameObject[] FindAll (Predicate<GameObject> match)
		{
			return objects.FindAll(go => go.activeInHierarchy && match(go)).ToArray();
		}

		// The player's input: the axes and the held button stay until changed.
		public static void SetAxis (string axisName, float value) { Input.axes[axisName] = value; }
		public static void Hold (bool held) { Input.held = held; if (!held) Input.touches.Clear(); }
		public static void PressKey (KeyCode key) { Input.keys.Add(key); }

		// A click on an object: the button is down for the next frame, and an active object with a
		// collider gets OnMouseDown, as after Unity's raycast.
		public static void Click (GameObject target)
		{
			Input.clicked = true;
			if (target && target.activeInHierarchy && target.GetComponent<Collider>()) target.SendMessage("OnMouseDown");
		}

		// A single touch that begins at this point, for the next frame.
		public static void Tap (Vector2 position)
		{
			Input.touches.Clear();
			Input.touches.Add(new Touch { phase = TouchPhase.Began, position = position });
			Input.tapped = true;
		}

		// A finger held on the screen and moving by this much each frame, until Hold(false).
		public static void MoveTouch (Vector2 delta)
		{
			Input.touches.Clear();
			Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = delta });
		}
	}
}
