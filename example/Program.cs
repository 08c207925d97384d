// The start: a short console host that does the engine player's part. It registers the levels,
// loads Menu_main and plays it from typed commands, one a line (see README).
using System;
using System.Linq;
using UnityEngine;

public static class Host {

	public static void Main () {
		Levels.Register ();
		Engine.Load (0);
		Engine.Frame ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) Run (line);
	}

	// X and Y are GUI pixels from the top-left.
	public static void Run (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w [0]) {
			case "click": Press (0, w [1], w [2]); Release (0); break;
			case "rclick": Press (1, w [1], w [2]); Release (1); break;
			case "press": Press (0, w [1], w [2]); break;
			case "release": MoveTo (w [1], w [2]); Release (0); break;
			case "drag": Press (0, w [1], w [2]); MoveTo (w [3], w [4]); Release (0); break;
			case "key": Hold (w [1], 1); break;
			case "hold": Hold (w [1], int.Parse (w [2])); break;
			case "wait": Frames (int.Parse (w [1])); break;
			case "look": Look (); break;
			default: Console.WriteLine ("unknown command: " + w [0]); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("bad arguments: " + line);
		}
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Application.quit; i++) Engine.Frame ();
	}

	static void Press (int button, string x, string y) {
		Input.mousePosition = new Vector3 (float.Parse (x), Screen.height - float.Parse (y), 0);
		Input.SetMouseButton (button, true);
		Frames (1);
	}

	// One more frame after the release, so that a level it loads has drawn its GUI.
	static void Release (int button) {
		Input.SetMouseButton (button, false);
		Frames (2);
	}

	// Moves the mouse over ten frames.
	static void MoveTo (string x, string y) {
		Vector3 from = Input.mousePosition, to = new Vector3 (float.Parse (x), Screen.height - float.Parse (y), 0);
		for (int i = 1; i <= 10; i++) {
			Input.mousePosition = from + (to - from) * (i / 10f);
			Frames (1);
		}
	}

	static void Hold (string key, int frames) {
		Input.SetKey (key, true);
		Frames (frames);
		Input.SetKey (key, false);
		Frames (1);
	}

	static void Look () {
		foreach (var d in GUI.drawn) Console.WriteLine (d.kind + " \"" + d.text + "\" at " + d.rect);
		Camera camera = Camera.main;
		foreach (GameObject g in Engine.scene.Where (g => g.active)) {
			string place = g.name + " [" + g.tag + "] at " + g.transform.position;
			if (g.transform.eulerAngles.z != 0) place += ", turned " + Math.Round (g.transform.eulerAngles.z) + " degrees";
			if (g.renderer && !g.renderer.enabled) place += ", hidden";
			if (camera) {
				Vector3 p = camera.WorldToScreenPoint (g.transform.position);
				place += ", on screen (" + Math.Round (p.x) + ", " + Math.Round (Screen.height - p.y) + ")";
			}
			Console.WriteLine (place);
		}
	}
}
