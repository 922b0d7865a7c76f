// A plain stand-in for the Unity engine (headless): time, input, preferences, application,
// scene loading, logging and the other static services that the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>Reads what the host set through Engine.pointer, Engine.button and Engine.keys.</summary>
	public static class Input
	{
		public static Vector3 mousePosition => Engine.pointer;
		public static bool GetMouseButton (int button) => button == 0 && Engine.button;
		public static bool GetMouseButtonDown (int button) => button == 0 && Engine.button && !Engine.buttonBefore;
		public static bool GetKey (KeyCode key) => Engine.keys.Contains (key);
		public static bool GetKeyDown (KeyCode key) => Engine.keys.Contains (key) && !Engine.keysBefore.Contains (key);
		public static bool GetKeyUp (KeyCode key) => !Engine.keys.Contains (key) && Engine.keysBefore.Contains (key);
	}

	/// <summary>Kept while the program runs.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) => ints.TryGetValue (key, out var v) ? v : 0;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		/// <summary>The load takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) => Engine.Request (index);
		public static void LoadLevel (string name) => Engine.Request (name);
		/// <summary>There is no browser here: the link is written to the output.</summary>
		public static void OpenURL (string url) => Engine.Log ("open " + url);

		/// <summary>The player ends after this frame.</summary>
		public static void Quit ()
		{
			Engine.quit = true;
			Engine.Log ("quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Log (message);
		public static void LogError (object message) => Engine.Log ("error: " + message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The load takes effect at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) => Engine.Request (sceneBuildIndex);
	}
}
