// Stand-in for the Unity engine's saves, input, clock, screen and application: only the members
// the game calls. The saves stay in memory; the host example hands in the input.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		G
	}

	public enum RuntimePlatform
	{
		Android
	}

	public static class PlayerPrefs
	{
		public static bool HasKey (string key) => Engine.Prefs.ContainsKey (key);

		public static void DeleteKey (string key) => Engine.Prefs.Remove (key);

		public static void DeleteAll () => Engine.Prefs.Clear ();

		public static int GetInt (string key) => Engine.Prefs.TryGetValue (key, out object v) && v is int i ? i : 0;

		public static float GetFloat (string key) => Engine.Prefs.TryGetValue (key, out object v) && v is float f ? f : 0f;

		public static string GetString (string key) => Engine.Prefs.TryGetValue (key, out object v) && v is string s ? s : string.Empty;

		public static void SetInt (string key, int value) => Engine.Prefs [key] = value;

		public static void SetFloat (string key, float value) => Engine.Prefs [key] = value;

		public static void SetString (string key, string value) => Engine.Prefs [key] = value;
	}

	public static class Input
	{
		/// <summary>This machine has no touch screen.</summary>
		public static int touchCount => 0;

		public static bool GetKeyUp (KeyCode key) => Engine.keys.Contains (key);
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The stub gives a fixed 800 by 480 screen, while Unity reports the real screen size.
		/// </summary>
		public static int width => 800;

		public static int height => 480;

		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// A name that is not registered sets -1 here, while Unity reports an error and loads
		/// nothing.
		/// </summary>
		public static void LoadLevel (string name) => Engine.nextLevel = Engine.levels.FindIndex (l => l.name == name);

		public static void LoadLevel (int index) => Engine.nextLevel = index;

		public static void Quit ()
		{
			Engine.Quit = true;
			Engine.Print ("quit");
		}
	}
}
