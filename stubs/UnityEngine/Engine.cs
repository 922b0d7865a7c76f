// A plain stand-in for the Unity engine (headless). Engine is the host's side of it: the build
// list, scene loads, the frame loop, and the pointer and keys that the host sets before a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Where everything the engine writes goes: scene loads, links, quitting, Debug.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>The pointer's screen position, button 0 and the keys held, for the next frame.</summary>
		public static Vector3 pointer;
		public static bool button;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		internal static bool buttonBefore;
		internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static int frame, loadedLevel = -1;
		internal static int? pending;
		internal static double time, realTime;
		internal static bool building;
		static GameObject pressed;

		public static bool quit { get; internal set; }

		/// <summary>Every object of the loaded scene and those kept across loads, active or not.</summary>
		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>Adds the next scene of the build list; build creates its objects.</summary>
		public static void AddScene (string name, Action build) => scenes.Add ((name, build));

		/// <summary>An object made outside any scene: Find doesn't see it, it gets no messages, and
		/// Instantiate's copies of it join the loaded scene.</summary>
		public static GameObject Prefab (string name) => new GameObject (name, false);

		internal static void Request (int index)
		{
			if (index < 0 || index >= scenes.Count)
				Debug.LogError ("scene " + index + " is not in the build list");
			else
				pending = index;
		}

		internal static void Request (string name) => Request (scenes.FindIndex (s => s.name == name));

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene; its
		/// behaviours wake only once the whole scene is built.</summary>
		public static void Load (int index)
		{
			Log ("load scene " + index + " " + scenes [index].name);
			foreach (var o in objects.ToArray ())
				if (!Root (o).kept)
					Kill (o);
			pending = null;
			loadedLevel = index;
			building = true;
			try {
				scenes [index].build ();
			} finally {
				building = false;
			}
			foreach (var o in objects.Where (o => o.transform.parent == null).ToArray ())
				Refresh (o);
		}

		static GameObject Root (GameObject o) => o.transform.parent ? Root (o.transform.parent.gameObject) : o;

		/// <summary>Runs one frame of dt seconds: pointer messages, Start, Update, components, tweens,
		/// Invoke, coroutines, then the end of the frame's destroys and scene load.</summary>
		public static void Frame (float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			realTime += dt;
			Mouse ();
			var live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToArray ();
			foreach (var b in live.OfType<MonoBehaviour> ())
				if (b.isOn && !b.started) {
					b.started = true;
					b.Send ("Start");
				}
			foreach (var b in live.OfType<MonoBehaviour> ())
				if (b.isOn && b.started)
					b.Send ("Update");
			foreach (var c in live)
				if (c && c.gameObject.activeInHierarchy)
					c.Tick ();
			DG.Tweening.DOTween.Step ();
			foreach (var i in invokes.ToArray ())
				if (time >= i.at - 1e-6) {
					invokes.Remove (i);
					if (i.owner)
						i.owner.Send (i.method);
				}
			foreach (var c in routines.ToArray ())
				if (!c.owner)
					routines.Remove (c);
				else if (c.frame != frame && (c.real ? realTime : time) >= c.until - 1e-6)
					c.Step ();
			foreach (var o in doomed.ToArray ())
				if (o is GameObject g)
					Kill (g);
				else if (o is Component c && !o.destroyed) {
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				}
			doomed.Clear ();
			if (pending.HasValue)
				Load (pending.Value);
			buttonBefore = button;
			keysBefore.Clear ();
			keysBefore.UnionWith (keys);
		}

		/// <summary>OnMouseDown to the object of the nearest collider under the pointer, OnMouseDrag
		/// while held, OnMouseUp on release and OnMouseUpAsButton if still over it.</summary>
		static void Mouse ()
		{
			var cam = Camera.main;
			var over = cam ? Collider.Cast (cam.ScreenPointToRay (pointer), float.PositiveInfinity, false, out _)?.gameObject : null;
			if (button && !buttonBefore) {
				pressed = over;
				pressed?.Message ("OnMouseDown");
			} else if (button && pressed) {
				pressed.Message ("OnMouseDrag");
			} else if (!button && pressed) {
				var p = pressed;
				pressed = null;
				p.Message ("OnMouseUp");
				if (over == p)
					p.Message ("OnMouseUpAsButton");
			}
		}

		static void Kill (GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (var t in go.transform.children.ToArray ())
				Kill (t.gameObject);
			go.transform.Attach (null);
			foreach (var c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			objects.Remove (go);
		}

		/// <summary>Wakes, enables or disables the behaviours of an object and its children to match
		/// their active state (Sync leaves them alone while a scene is built, or outside a scene).</summary>
		internal static void Refresh (GameObject go)
		{
			foreach (var b in go.components.OfType<Behaviour> ().ToArray ())
				b.Sync ();
			foreach (var t in go.transform.children.ToArray ())
				Refresh (t.gameObject);
		}

		/// <summary>Empties the engine: no objects, scenes, preferences, time, input or tweens.</summary>
		public static void Reset ()
		{
			foreach (var o in objects.ToArray ())
				Kill (o);
			scenes.Clear ();
			doomed.Clear ();
			routines.Clear ();
			invokes.Clear ();
			keys.Clear ();
			keysBefore.Clear ();
			DG.Tweening.DOTween.tweens.Clear ();
			PlayerPrefs.DeleteAll ();
			frame = 0;
			loadedLevel = -1;
			pending = null;
			time = realTime = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Cursor.visible = true;
			button = buttonBefore = quit = false;
			pointer = default (Vector3);
			pressed = null;
		}

		internal static void Log (object message) => Out.WriteLine (message);
	}
}
