// Stand-in for the Unity engine's player loop, which can't run here: it holds the scene, runs
// frames, loads the levels the host registers, takes the host's input and records what each
// frame drew and printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One GUI call of the frame.</summary>
	public class Drawing
	{
		public string kind, text, style;

		public Rect rect;
	}

	public static class Engine
	{
		/// <summary>Game seconds per frame at time scale 1.</summary>
		public const float Step = 0.02f;

		public static readonly List<GameObject> Scene = new List<GameObject> ();

		public static readonly List<Drawing> Drawn = new List<Drawing> ();

		public static readonly List<string> Log = new List<string> ();

		public static readonly SortedDictionary<string, object> Prefs = new SortedDictionary<string, object> ();

		public static bool Quit;

		internal static readonly List<(string name, Action build)> levels = new List<(string, Action)> ();

		internal static int nextLevel = -1;

		internal static Vector2? click;

		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)> ();

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// <summary>Registers a level's builder, in build order.</summary>
		public static void AddLevel (string name, Action build) => levels.Add ((name, build));

		/// <summary>Starts the game: the clock and random numbers from the beginning, level 0, one frame.</summary>
		public static void Start ()
		{
			Time.time = 0f;
			Time.timeScale = 1f;
			Random.generator = new System.Random (1);
			Log.Clear ();
			Quit = false;
			Load (0);
			Frame ();
		}

		public static GameObject Prefab (string name) => new GameObject (name, false);

		public static void Click (float x, float y) => click = new Vector2 (x, y);

		public static void Release (KeyCode key) => keys.Add (key);

		public static void Print (string line)
		{
			Log.Add (line);
			Console.WriteLine (line);
		}

		/// <summary>Runs frames for that much game time at time scale 1.</summary>
		public static void Wait (float seconds)
		{
			for (int i = Mathf.RoundToInt (seconds / Step); i > 0 && !Quit; i--)
				Frame ();
		}

		static void Load (int index)
		{
			Scene.Clear ();
			doomed.Clear ();
			touching.Clear ();
			Application.loadedLevel = index;
			Print ("level " + index + " " + levels [index].name);
			levels [index].build ();
		}

		/// <summary>
		/// An object whose time has already come leaves the scene at once, while Unity's Destroy
		/// always waits at least until the end of the current frame.
		/// </summary>
		internal static void Destroy (GameObject obj, float at)
		{
			if (at <= Time.time)
				Scene.Remove (obj);
			else
				doomed.Add ((obj, at));
		}

		internal static object Call (object target, string method, object value)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			ParameterInfo[] p = m.GetParameters ();
			if (p.Length == 0)
				return m.Invoke (target, null);
			return m.Invoke (target, new[] { p [0].ParameterType.IsInstanceOfType (value) ? value : Convert.ChangeType (value, p [0].ParameterType) });
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			foreach (GameObject o in Scene.ToArray ())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ())
					if (b.enabled && Scene.Contains (o))
						yield return b;
		}

		public static void Frame ()
		{
			// deltaTime is a fixed step here, whereas Unity measures the real frame time.
			Time.deltaTime = Step * Time.timeScale;
			foreach (MonoBehaviour b in Live ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (MonoBehaviour b in Live ())
				Call (b, "Update", null);
			foreach (MonoBehaviour b in Live ())
				b.RunCoroutines ();
			foreach (MonoBehaviour b in Live ())
				Call (b, "LateUpdate", null);
			// Trigger messages come after Update and LateUpdate here, whereas Unity sends
			// OnTriggerEnter in its physics step, before Update.
			Triggers ();
			Drawn.Clear ();
			foreach (MonoBehaviour b in Live ())
				Call (b, "OnGUI", null);
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (var d in doomed.Where (d => d.at <= Time.time).ToArray ()) {
				Scene.Remove (d.obj);
				doomed.Remove (d);
			}
			click = null;
			keys.Clear ();
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				Load (level);
			}
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 p = a.transform.position - b.transform.position;
			// Boxes overlap by position and size alone, with no center, scale, rotation, rigidbody
			// or trigger flag, unlike Unity.
			return Math.Abs (p.x) * 2 < a.size.x + b.size.x && Math.Abs (p.y) * 2 < a.size.y + b.size.y && Math.Abs (p.z) * 2 < a.size.z + b.size.z;
		}

		/// <summary>Sends OnTriggerEnter to both objects when two boxes begin to overlap.</summary>
		static void Triggers ()
		{
			Collider[] all = Scene.SelectMany (o => o.components.OfType<Collider> ()).ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (Overlap (all [i], all [j])) {
						now.Add ((all [i], all [j]));
						if (!touching.Contains ((all [i], all [j]))) {
							all [i].gameObject.SendMessage ("OnTriggerEnter", all [j]);
							all [j].gameObject.SendMessage ("OnTriggerEnter", all [i]);
						}
					}
			touching = now;
		}
	}
}
