// The start: loads the splash and plays the game from commands on standard input, one a line,
// until the input ends or the game quits. Everything the engine writes goes to standard output.
using System;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		Scenes.Register ();
		Engine.Load (0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Player.Run (line);
	}
}
