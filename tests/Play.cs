// What every test shares: an empty engine with the example's build list and its own output, and
// the example's commands to play the scenes with.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly StringWriter output = new StringWriter ();

	protected Play ()
	{
		Engine.Reset ();
		Engine.Out = output;
		RateUs.counter = 1;
		Scenes.Register ();
	}

	protected static void Do (params string[] commands)
	{
		foreach (var command in commands)
			Player.Run (command);
	}

	protected static GameObject Get (string name) => Engine.Objects.First (o => o.name == name);

	protected static Vector3 At (string name) => Get (name).transform.position;

	protected static string Sprite (string name) => Get (name).GetComponent<SpriteRenderer> ().sprite.name;

	protected static bool Playing (string sound) => Get (sound).GetComponent<AudioSource> ().isPlaying;

	protected static void Near (float x, float y, Vector3 actual)
	{
		Assert.InRange (actual.x, x - 0.01f, x + 0.01f);
		Assert.InRange (actual.y, y - 0.01f, y + 0.01f);
	}
}
