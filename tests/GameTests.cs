/*
 * Drives the game through Program.Command exactly as typed commands would, with console output
 * captured in a StringWriter. Each test's constructor points the console at that writer and calls
 * Program.Start, so every case begins at scene 0. Run clears the captured text first, so the
 * string it returns holds only that batch's lines. Assertions read Engine's static objects and
 * scene name directly, and count substrings of the output. Static ad counters keep their values
 * between cases, so each test sets the ones it checks before use.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own writer.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		Program.Start ();
	}

	string Run (params string[] lines) {
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines)
			Program.Command (line);
		return output.ToString ();
	}

	/// <summary>
	/// Split gives one more piece than the number of matches: "ad loaded, ad loaded" splits into 3
	/// pieces, giving 2.
	/// </summary>
	static int Count (string text, string part) => text.Split (part).Length - 1;

	/// <summary>
	/// Throws if no object has the name, because Find returns null.
	/// </summary>
	static Color Colour (string name) => Engine.Find (name).GetComponent<Renderer> ().material.color;

	[Fact]
	public void StartBuildsTheMenuLoadsThreeAdsAndKeepsTheScreenOn () {
		// The constructor's Start already set -1, so the value is put back to -2 first; without
		// that, the check below would pass whether or not Start sets it.
		Screen.sleepTimeout = -2;
		// Cleared so the count covers this Start's ads, not the constructor's.
		output.GetStringBuilder ().Clear ();
		Program.Start ();
		Assert.Equal ("0Beginingscene", Engine.sceneName);
		Assert.Equal (3, Count (output.ToString (), "ad loaded"));
		Assert.Equal (-1, Screen.sleepTimeout);
	}

	[Fact]
	public void PianoButtonOpensThePianoWithTheSecondAd () {
		SceneManager2.showAd = 0;
		Assert.Equal (1, Count (Run ("down Piano"), "ad shown"));
		Assert.Equal ("1Pianoscene", Engine.sceneName);
		Assert.Equal (1, SceneManager2.showAd);
	}

	[Fact]
	public void SongsButtonOpensSceneTwoWithTheThirdAd () {
		SceneManager3.showAd = 0;
		Assert.Equal (1, Count (Run ("down Songs"), "ad shown"));
		Assert.Equal ("2Songscene", Engine.sceneName);
		Assert.Equal (1, SceneManager3.showAd);
	}

	[Fact]
	public void BalloonsButtonOpensSceneThreeWithTheFirstAd () {
		SceneManager.showAd = 0;
		Assert.Equal (1, Count (Run ("down Balloons"), "ad shown"));
		Assert.Equal ("3Balloonscene", Engine.sceneName);
		Assert.Equal (1, SceneManager.showAd);
	}

	[Fact]
	public void AnAdShowsOnlyTheFirstTimeAndNotAfterItClosed () {
		SceneManager2.showAd = SceneManager3.showAd = 0;
		// Escape returns to the menu, and the second Piano press must show no ad, so only one
		// shows in the three commands.
		Assert.Equal (1, Count (Run ("down Piano", "key Escape", "down Piano"), "ad shown"));
		Run ("key Escape", "down Songs");
		SceneManager3.showAd = 0;
		SceneManager3.ShowAd ();
		Assert.Equal (0, SceneManager3.showAd);
	}

	[Fact]
	public void PianoKeySendsUpANoteAndFlashes () {
		Run ("down Piano");
		Vector3 key = Engine.Find ("Do").transform.position;
		Color white = Colour ("Do");
		Run ("down Do");
		// The note appears 2 units above the key: Do at (-2, -3) gives a note at (-2, -1).
		Assert.Equal (new Vector3 (key.x, key.y + 2, 0), Engine.Find ("Note(Clone)").transform.position);
		Assert.NotEqual (white, Colour ("Do"));
		Run ("up Do");
		Assert.Equal (white, Colour ("Do"));
		Run ("enter Do");
		// Entering the key spawns a second note, next to the one from the press.
		Assert.Equal (2, Engine.objects.Count (o => o.name == "Note(Clone)"));
		Run ("exit Do");
		Assert.Equal (white, Colour ("Do"));
	}

	[Fact]
	public void EscapeGoesBackToTheMenuThenQuits () {
		Run ("down Piano", "key Escape");
		Assert.Equal ("0Beginingscene", Engine.sceneName);
		Assert.False (Engine.quit);
		Run ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BalloonsComeAt3And8SecondsAndLeave8SecondsLater () {
		// The first balloon is due 3 s after the scene loads. So 2.9 s gives none, and 0.2 s more
		// gives one.
		Run ("down Balloons", "wait 2.9");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Nota"));
		Run ("wait 0.2");
		Assert.Single (GameObject.FindGameObjectsWithTag ("Nota"));
		Run ("wait 5");
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Nota").Length);
		Run ("wait 3");
		Assert.Single (GameObject.FindGameObjectsWithTag ("Nota"));
		// Escape reloads the menu, and Load clears all timers, so no spawn follows.
		Assert.DoesNotContain ("spawned", Run ("key Escape", "wait 6"));
	}

	[Fact]
	public void SongButtonLeavesOnlyItsOwnText () {
		Run ("down Songs", "down Song1");
		Assert.Equal (new Vector3 (0, 0.9f, 0), GameObject.FindGameObjectsWithTag ("Colortext1").Single ().transform.position);
		Color white = Colour ("Song2");
		// Five frames later, one tagged text remains, and it is Song2's copy.
		Run ("down Song2", "wait 0.1");
		Assert.Equal ("Song2Text(Clone)", GameObject.FindGameObjectsWithTag ("Colortext1").Single ().name);
		Run ("up Song2");
		Assert.Equal (white, Colour ("Song2"));
	}
}
