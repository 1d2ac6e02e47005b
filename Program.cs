// The start: does the engine host's part. It builds the scenes of the build list from the scripts in
// src/ and feeds them the taps and keys typed on standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Maps each mouse command word to the message sent to the named object's scripts; a word not
	/// in this map is tried against the other commands below.
	/// </summary>
	static Dictionary<string, string> mouse = new Dictionary<string, string> {
		{ "down", "OnMouseDown" }, { "up", "OnMouseUp" }, { "enter", "OnMouseEnter" }, { "exit", "OnMouseExit" }
	};

	public static void Main () {
		Start ();
		string line;
		// The loop ends at the end of input, or once Application.Quit has set Engine.quit during a
		// frame.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	// Registers the build list, loads scene 0 and runs its first frame.
	public static void Start () {
		// A scene's place in this array is its build index, so Load and LoadLevel with a number
		// pick from this order.
		Engine.scenes = new (string, Func<GameObject[]>)[] {
			("0Beginingscene", Menu), ("1Pianoscene", Keys), ("2Songscene", Songs), ("3Balloonscene", Balloons)
		};
		// Reset because Start can be called again after an earlier run quit; the tests call it
		// once per case.
		Engine.quit = false;
		Engine.Load (0);
		// This first frame has no input, so it only runs Start and Update of the new scene's
		// scripts, plus any timers already due.
		Engine.Frame (null, null, KeyCode.None);
	}

	public static void Command (string line) {
		// The limit of 2 keeps a name with spaces whole: "down Song1" gives ["down", "Song1"]. An
		// empty line gives [""] and is ignored below.
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words[1].Trim () : "";
		if (mouse.ContainsKey (words[0])) {
			GameObject target = Engine.Find (arg);
			if (target == null)
				Console.WriteLine ("no object " + arg);
			else
				Engine.Frame (mouse[words[0]], target, KeyCode.None);
		} else if (words[0] == "key" && Enum.TryParse (arg, out KeyCode key)) {
			// The key is seen only by the Update calls of this one frame, because Frame clears
			// Engine.key right after them.
			Engine.Frame (null, null, key);
		} else if (words[0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			// Frames to run are seconds / 0.02, rounded: "wait 2.9" runs 145 frames. A wait
			// shorter than half a frame runs none.
			for (int i = 0; i < Math.Round (seconds / Engine.frameTime) && !Engine.quit; i++)
				Engine.Frame (null, null, KeyCode.None);
		} else if (words[0] == "look") {
			Look ();
		} else if (words[0] != "") {
			Console.WriteLine ("unknown command " + line + " (down, up, enter, exit NAME; key Escape; wait SECONDS; look)");
		}
	}

	static void Look () {
		Console.WriteLine ("scene " + Engine.sceneName + ", time " + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + ", sleep timeout " + Screen.sleepTimeout);
		foreach (GameObject obj in Engine.objects) {
			Renderer renderer = obj.GetComponent<Renderer> ();
			Console.WriteLine ("  " + obj.name + " tag " + obj.tag + " at " + obj.transform.position + " scale " + obj.transform.localScale
				+ (renderer == null ? "" : " colour " + renderer.material.color));
		}
	}

	/// <summary>
	/// The ad and setting scripts share no object with the buttons, which stand at x -3, 0 and 3.
	/// </summary>
	static GameObject[] Menu () {
		GameObject ads = new GameObject ("Ads");
		ads.AddComponent<SceneManager> ();
		ads.AddComponent<SceneManager2> ();
		ads.AddComponent<SceneManager3> ();
		GameObject settings = new GameObject ("Settings");
		settings.AddComponent<Screensleep> ();
		settings.AddComponent<gamexit> ();
		return new [] { ads, settings, Button<Tomusicnotes> ("Piano", -3), Button<Toscene2> ("Songs", 0), Button<Toscene3> ("Balloons", 3) };
	}

	/// <summary>
	/// Each button gets a shape, a sound named after it and one script of type T.
	/// </summary>
	static GameObject Button<T> (string name, float x) where T : Component, new () {
		GameObject button = Shape (name, x, 0);
		button.AddComponent<AudioSource> ().clip = Clip (name);
		button.AddComponent<T> ();
		return button;
	}

	// The piano keys, side by side; each sends up a note.
	static GameObject[] Keys () {
		// Keys stand at x = i * 2 - 2, so Do at -2, Re at 0 and Mi at 2, all at y -3. Each key has
		// its own Note template. The template is not in the returned array, so it is not in
		// Engine.objects: Find cannot see it, its scripts get no frames, and it only serves as the
		// source for Instantiate.
		string[] notes = { "Do", "Re", "Mi" };
		return notes.Select ((note, i) => {
			GameObject key = Shape (note, i * 2 - 2, -3);
			Spawner1 spawner = key.AddComponent<Spawner1> ();
			spawner.sound = Clip (note);
			spawner.fisek = Shape ("Note", 0, 0);
			return key;
		}).ToArray ();
	}

	static GameObject[] Songs () {
		// Keys() builds new key objects on every call, so scenes never share them.
		return new [] { Song ("Song1", -2), Song ("Song2", 2) }.Concat (Keys ()).ToArray ();
	}

	static GameObject Song (string name, float x) {
		GameObject button = Shape (name, x, 2);
		Showsongnotes song = button.AddComponent<Showsongnotes> ();
		song.Songsound = Clip (name);
		// Like the note templates, this text object stays out of the scene, so
		// FindGameObjectsWithTag("Colortext1") sees only its copies.
		song.Songtext = new GameObject (name + "Text") { tag = "Colortext1" }.transform;
		return button;
	}

	static GameObject[] Balloons () {
		GameObject spawner = new GameObject ("Spawner");
		spawner.transform.position = new Vector3 (0, -6, 0);
		Spawnerbottom bottom = spawner.AddComponent<Spawnerbottom> ();
		// The balloon templates are tagged but kept out of the scene, so a count of "Nota" objects
		// counts only spawned copies.
		bottom.baloons = new [] { Shape ("RedBalloon", 0, 0), Shape ("BlueBalloon", 0, 0) };
		foreach (GameObject balloon in bottom.baloons)
			balloon.tag = "Nota";
		return new [] { spawner }.Concat (Keys ()).ToArray ();
	}

	static GameObject Shape (string name, float x, float y) {
		GameObject shape = new GameObject (name);
		shape.transform.position = new Vector3 (x, y, 0);
		shape.AddComponent<Renderer> ();
		return shape;
	}

	/// <summary>
	/// A new clip is made on each call, named with a "Clip" suffix: "Do" gives "DoClip", the name
	/// that sound lines print.
	/// </summary>
	static AudioClip Clip (string name) => new AudioClip { name = name + "Clip" };
}
