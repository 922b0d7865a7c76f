// The example's player: runs frames of 1/60 s and turns typed commands into pointer and key input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	const float Step = 1 / 60f;

	/// <summary>Runs one command; a line it can't read is reported and skipped.</summary>
	public static void Run (string line)
	{
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w [0]) {
			case "":
				break;
			case "wait":
				Frames ((int)Math.Round (Number (w [1]) / Step));
				break;
			case "click":
				Press (Find (w [1]).transform.position);
				Release ();
				break;
			case "tap":
				Press (new Vector3 (Number (w [1]), Number (w [2])));
				Release ();
				break;
			case "drag":
				Drag (Find (w [1]).transform.position, new Vector3 (Number (w [2]), Number (w [3])), w.Length > 4 ? Number (w [4]) : 0);
				break;
			case "rub":
				Rub (Number (w [1]), Number (w [2]), Number (w [3]), Number (w [4]));
				break;
			case "key":
				var key = Enum.Parse<KeyCode> (w [1]);
				Engine.keys.Add (key);
				Frames (1);
				Engine.keys.Remove (key);
				break;
			case "show":
				Engine.Out.WriteLine (Show (Find (w [1])));
				break;
			default:
				throw new FormatException ("no such command");
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is KeyNotFoundException) {
			Engine.Out.WriteLine ("? " + line + ": " + e.Message);
		}
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static GameObject Find (string name) => Engine.Objects.FirstOrDefault (o => o.name == name) ?? throw new KeyNotFoundException ("no object " + name);

	static void Frames (int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame (Step);
	}

	static void Point (Vector3 world) => Engine.pointer = Camera.main.WorldToScreenPoint (world);

	static void Press (Vector3 world)
	{
		Point (world);
		Engine.button = true;
		Frames (1);
	}

	static void Release ()
	{
		Engine.button = false;
		Frames (1);
	}

	/// <summary>Presses at from, moves to to over ten frames, holds there, releases.</summary>
	static void Drag (Vector3 from, Vector3 to, float hold)
	{
		Press (from);
		for (int i = 1; i <= 10; i++) {
			Point (Vector3.LerpUnclamped (from, to, i / 10f));
			Frames (1);
		}
		Frames ((int)Math.Round (hold / Step));
		Release ();
	}

	/// <summary>Holds the button and sweeps the rectangle row by row, 0.1 apart, a frame a step.</summary>
	static void Rub (float x1, float y1, float x2, float y2)
	{
		Engine.button = true;
		for (int row = 0; y1 + row * 0.1f <= y2 + 1e-4f; row++)
			for (int col = 0; x1 + col * 0.1f <= x2 + 1e-4f; col++) {
				Point (new Vector3 (row % 2 == 0 ? x1 + col * 0.1f : x2 - col * 0.1f, y1 + row * 0.1f));
				Frames (1);
			}
		Release ();
	}

	/// <summary>Active state, position, scale, sprite and sortingOrder, and a UI button's interactable.</summary>
	static string Show (GameObject o)
	{
		var text = o.name + " active=" + o.activeInHierarchy + " position=" + o.transform.position + " scale=" + o.transform.localScale;
		var art = o.GetComponent<SpriteRenderer> ();
		if (art)
			text += " sprite=" + art.sprite + " order=" + art.sortingOrder;
		var button = o.GetComponent<UnityEngine.UI.Button> ();
		if (button)
			text += " interactable=" + button.interactable;
		return text;
	}
}
