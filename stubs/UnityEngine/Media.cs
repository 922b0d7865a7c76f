// A plain stand-in for the Unity engine (headless): sprites, sound, particles and the animator.
// Nothing is drawn or heard; each keeps the state that the scripts read.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank placeholder that carries a name.</summary>
	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public enum SpriteMaskInteraction
	{
		None,
		VisibleInsideMask
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public SpriteMaskInteraction maskInteraction;
	}

	/// <summary>Plays for length seconds (the clip's length, which the host sets), or until
	/// stopped when it loops.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop, playOnAwake;
		public float length = 1;
		bool playing;
		double started;

		public void Play ()
		{
			playing = true;
			started = Engine.realTime;
		}

		public void Stop () => playing = false;

		public bool isPlaying => playing && isOn && (loop || Engine.realTime < started + length);

		internal override void Switched (bool on)
		{
			if (on && playOnAwake)
				Play ();
		}
	}

	/// <summary>Plays until stopped. With collides set, it emits one particle a frame that falls
	/// straight down; the first enabled collider it meets and the system exchange
	/// OnParticleCollision.</summary>
	public class ParticleSystem : Component
	{
		public bool collides;
		bool playing;

		public bool isPlaying => playing;
		public void Play () => playing = true;
		public void Stop () => playing = false;

		internal override void Tick ()
		{
			if (!playing || !collides)
				return;
			var hit = Collider.Cast (new Ray (transform.position, new Vector3 (0, -1, 0)), float.PositiveInfinity, false, out _);
			if (hit) {
				hit.gameObject.Message ("OnParticleCollision", gameObject);
				gameObject.Message ("OnParticleCollision", hit.gameObject);
			}
		}
	}

	/// <summary>Bools and speed, and one clip that the host describes: the bool that plays it, its
	/// length and the message that its end event sends. The clip advances while the bool is true
	/// and speed is above 0, keeps its place when paused, and sends the message once at its end.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		public string clipBool, clipEvent;
		public float clipLength;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		float played;
		bool ended;

		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out var v) && v;

		internal override void Tick ()
		{
			if (!isOn || clipBool == null || !GetBool (clipBool) || speed <= 0 || ended)
				return;
			played += Time.deltaTime * speed;
			if (played >= clipLength) {
				ended = true;
				gameObject.Message (clipEvent);
			}
		}
	}
}
