// A plain stand-in for the Unity engine (headless): objects, components and transforms, with the
// engine's null rules, deferred Destroy, Instantiate and DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null and tests false, as in the engine.
		static bool Alive (Object o) => (object)o != null && !o.destroyed;
		public static bool operator == (Object a, Object b) => Alive (a) ? Alive (b) && ReferenceEquals (a, b) : !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => Alive (o);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();
		public override string ToString () => name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object o)
		{
			if (o)
				Engine.doomed.Add (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			var t = ((o as Component)?.gameObject ?? (GameObject)o).transform;
			while (t.parent)
				t = t.parent;
			t.gameObject.kept = true;
		}

		/// <summary>A deep copy of the object, its children and its components, placed in the loaded scene.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = Copy (original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Refresh (copy);
			return copy;
		}

		static GameObject Copy (GameObject o, Transform parent)
		{
			var g = new GameObject (o.name) { tag = o.tag, active = o.active };
			g.transform.Attach (parent);
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localScale = o.transform.localScale;
			g.transform.eulerAngles = o.transform.eulerAngles;
			foreach (var c in o.components.Where (c => !(c is Transform))) {
				var k = (Component)c.MemberwiseClone ();
				(k as Behaviour)?.Fresh ();
				g.Attach (k);
			}
			foreach (var child in o.transform.children)
				Copy (child.gameObject, g.transform);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept, inScene;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) : this (name, true)
		{
		}

		/// <summary>An object outside the scene (a prefab) is not found and gets no messages.</summary>
		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform ();
			Attach (transform);
			if (inScene)
				Engine.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			Engine.Refresh (this);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (r.type.IsInstanceOfType))
					AddComponent (r.type);
			var c = (Component)Activator.CreateInstance (type);
			Attach (c);
			(c as Behaviour)?.Sync ();
			return c;
		}

		/// <summary>Calls the method on every script of an active object; a coroutine is started.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			if (!Message (methodName, value))
				Debug.LogError ("SendMessage " + methodName + " has no receiver");
		}

		internal bool Message (string method, object value = null)
		{
			bool found = false;
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
					found |= b.Send (method, value);
			return found;
		}

		/// <summary>An active object of the loaded scene, or one kept by DontDestroyOnLoad.</summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		/// <summary>Called every frame on the components of active objects, after Update.</summary>
		internal virtual void Tick ()
		{
		}
	}

	/// <summary>Rotation is kept as euler angles and left out of the parent chain.</summary>
	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localScale = Vector3.one, eulerAngles;

		public Vector3 lossyScale => up == null ? localScale : Vector3.Scale (up.lossyScale, localScale);

		public Vector3 position {
			get { return up == null ? localPosition : up.position + Vector3.Scale (up.lossyScale, localPosition); }
			set {
				if (up == null) {
					localPosition = value;
					return;
				}
				Vector3 d = value - up.position, s = up.lossyScale;
				localPosition = new Vector3 (Div (d.x, s.x), Div (d.y, s.y), Div (d.z, s.z));
			}
		}

		static float Div (float a, float b) => b == 0 ? 0 : a / b;

		public Transform parent {
			get { return up; }
			set { SetParent (value); }
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent (Transform p)
		{
			var world = position;
			Attach (p);
			position = world;
			Engine.Refresh (gameObject);
		}

		internal void Attach (Transform p)
		{
			up?.children.Remove (this);
			up = p;
			p?.children.Add (this);
		}

		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];
	}
}
