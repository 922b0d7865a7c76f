// A plain stand-in for the Unity engine (headless): an orthographic camera, box colliders and
// ray tests against them.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1280, pixelHeight = 720;

		/// <summary>The first active, enabled camera tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled);

		float unit => 2 * orthographicSize / pixelHeight;

		/// <summary>World x and y under the screen point; z is the camera's z plus the point's z.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			var c = transform.position;
			return new Vector3 (c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			var c = transform.position;
			return new Vector3 ((w.x - c.x) / unit + pixelWidth / 2f, (w.y - c.y) / unit + pixelHeight / 2f, w.z - c.z);
		}

		/// <summary>From the pointer's world point on the camera's plane, along +z.</summary>
		public Ray ScreenPointToRay (Vector3 p) => new Ray (ScreenToWorldPoint (new Vector3 (p.x, p.y, 0)), new Vector3 (0, 0, 1));
	}

	/// <summary>A box centred on its object, size × lossyScale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;

		internal virtual bool flat => false;

		/// <summary>How far along the ray it enters the box; null when it misses or starts inside.</summary>
		float? Enter (Ray r)
		{
			Vector3 c = transform.position, s = Vector3.Scale (size, transform.lossyScale);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float h = flat && i == 2 ? 0 : Math.Abs (s [i]) / 2, o = r.origin [i], d = r.direction [i];
				if (d == 0) {
					if (o <= c [i] - h || o >= c [i] + h)
						return null;
					continue;
				}
				float a = (c [i] - h - o) / d, b = (c [i] + h - o) / d;
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			return near <= far && near >= 0 ? near : (float?)null;
		}

		/// <summary>The nearest enabled collider of an active object that the ray enters within max;
		/// solidOnly leaves out the 2D ones.</summary>
		internal static Collider Cast (Ray ray, float max, bool solidOnly, out float distance)
		{
			Collider best = null;
			distance = max;
			foreach (var c in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()))
				if (c.enabled && !(solidOnly && c.flat) && c.Enter (ray) is float t && (best == null ? t <= max : t < distance)) {
					best = c;
					distance = t;
				}
			return best;
		}
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>A flat box at its object's z.</summary>
	public class BoxCollider2D : Collider
	{
		internal override bool flat => true;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider on an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			var c = Collider.Cast (ray, maxDistance, true, out float distance);
			hitInfo = new RaycastHit { transform = c ? c.transform : null, distance = distance };
			return c;
		}
	}
}
