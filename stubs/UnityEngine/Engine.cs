// Stand-in for the Unity engine: the frame loop, scenes, physics and the static services the scripts call.
// Engine is the host's side (not Unity API): it registers scene builders, sets input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static string pending;
		internal static float time;

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float at; }

		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		// Scenes in build order; LoadLevel builds one by calling its builder.
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// An object kept out of the scene until it is instantiated.
		public static GameObject Prefab(string name) { var g = new GameObject(name); scene.Remove(g); return g; }

		// Sets the mouse (screen pixels, origin bottom left) and runs one frame.
		public static void Mouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.next = held;
			Frame();
		}

		// Presses a key for one frame.
		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			if (pending != null) Load();
			Input.down = Input.next && !Input.held;
			Input.up = !Input.next && Input.held;
			Input.held = Input.next;
			Input.keyDown = Input.key;
			Input.key = null;
			time += Time.deltaTime;
			foreach (var mb in Live<MonoBehaviour>().ToList())
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			Physics(Time.deltaTime);
			Send("Update");
			foreach (var r in routines.ToList())
			{
				if (!IsLive(r.owner)) routines.Remove(r);
				else if (time >= r.at) { routines.Remove(r); Resume(r.owner, r.steps); }
			}
			Send("OnGUI");
			foreach (var d in destroys.Where(d => time >= d.Value).ToList()) { destroys.Remove(d); scene.Remove(d.Key); }
		}

		static void Load()
		{
			int index = scenes.FindIndex(s => s.Key == pending);
			string name = pending;
			pending = null;
			if (index < 0) { Console.Error.WriteLine("scene " + name + " is not in the build"); return; }
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			touching.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			scenes[index].Value();
			Console.WriteLine("loaded " + name);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (steps.MoveNext())
				routines.Add(new Routine { owner = owner, steps = steps, at = time + (steps.Current is WaitForSeconds w ? w.seconds : 0f) });
		}

		// Components of active objects in the scene; behaviours only while enabled.
		internal static IEnumerable<T> Live<T>() where T : Component
		{
			return scene.SelectMany(g => g.GetComponents<T>()).Where(IsLive);
		}

		static bool IsLive(Component c)
		{
			return c.gameObject.activeSelf && scene.Contains(c.gameObject) && !(c is Behaviour b && !b.enabled);
		}

		static void Send(string method)
		{
			foreach (var mb in Live<MonoBehaviour>().ToList()) if (IsLive(mb)) Call(mb, method);
		}

		static void Send(GameObject g, string method, Collider2D other)
		{
			foreach (var mb in g.GetComponents<MonoBehaviour>()) if (IsLive(mb)) Call(mb, method, other);
		}

		// Script methods are private and found by name; an exception is logged and the frame goes on, as in Unity.
		static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			var m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(mb, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		// Bodies fall and move; a solid collider stops them; triggers report their overlaps.
		static void Physics(float dt)
		{
			var colliders = Live<Collider2D>().ToList();
			foreach (var body in Live<Rigidbody2D>().Where(b => !b.isKinematic))
			{
				var from = body.transform.position;
				body.velocity = body.velocity + new Vector2(0f, -9.81f) * dt;
				body.transform.position = from + (Vector3)(body.velocity * dt);
				var own = body.collider2D;
				if (own != null && IsLive(own) && !own.isTrigger
					&& colliders.Any(c => c.gameObject != body.gameObject && !c.isTrigger && c.Overlaps(own)))
				{
					body.transform.position = from;
					body.velocity = Vector2.zero;
				}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.rigidbody2D != null || b.rigidbody2D != null)
						&& a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
				}
			var before = touching;
			touching = now;
			foreach (var (a, b) in now)
			{
				string method = before.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send(a.gameObject, method, b);
				Send(b.gameObject, method, a);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		// The scene changes at the start of the next frame; the last request wins.
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { Engine.pending = Engine.scenes[index].Key; }
	}

	public static class Input
	{
		internal static bool next, held, down, up;
		internal static KeyCode? key, keyDown;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode k) { return keyDown == k; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class GUI
	{
		// True in the frame the button is pressed inside rect; GUI rects count y from the top.
		public static bool Button(Rect rect, string text)
		{
			return Input.down && rect.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}
