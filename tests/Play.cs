using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty engine with the example's levels registered, plays through the
// host's commands and reads what the game printed.
public abstract class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected Play () {
		Engine.Reset ();
		Levels.Register ();
		Console.SetOut (output);
	}

	public void Dispose () { Console.SetOut (console); }

	protected string Printed { get { return output.ToString (); } }

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Host.Run (command);
	}

	protected static void Open (string level) {
		Application.LoadLevel (level);
		Run ("wait 2");
	}

	protected static string Drawn (string kind) {
		return string.Join ("|", GUI.drawn.Where (d => d.kind == kind).Select (d => d.text));
	}

	protected static void Click (string text) {
		Rect r = GUI.drawn.Last (d => d.text == text).rect;
		Run ("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
	}

	// Where an object is in GUI pixels, for the host's commands.
	protected static string At (string name) {
		Vector3 p = Camera.main.WorldToScreenPoint (GameObject.Find (name).transform.position);
		return p.x + " " + (Screen.height - p.y);
	}

	// In a level as the example builds it: a block from its stack onto the ground before the goal
	// zone, and the UFO onto that block, inside the zone.
	protected static void BuildAndPlaceUFO () {
		Run ("drag 70 60 640 495", "drag " + At ("UFO") + " 640 465");
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
}
