// The start: does the engine's part (scenes, frames, taps) and plays the game from the console.
// Commands, one a line: wait SECONDS, click NAME, press, release. After each, a short state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Index in Scenes.BuildOrder is the build index: the first scene is number 0, Splash.
Engine.Scenes = Scenes.BuildOrder;
Engine.Begin();
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
	// Splits at the first space only, so a name after click may itself hold spaces; a blank line
	// matches no command and gets the help text.
	string[] words = line.Trim().Split(' ', 2);
	if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
		// Game time runs in frames of 1/60 s: wait 0.5 runs 30 frames, wait 0.01 rounds 0.6 up to
		// one frame, and zero or negative seconds run none.
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1f / 60);
	} else if (words[0] == "click" && words.Length == 2) {
		if (!Engine.Click(words[1])) Console.WriteLine("no button to click: " + words[1]);
	} else if (words[0] == "press" || words[0] == "release") {
		// Find sees only active objects, and Touch is built only in the Game scene, so elsewhere
		// press and release just print the notice.
		GameObject touch = GameObject.Find("Touch");
		if (touch == null) Console.WriteLine("nothing to press here");
		else touch.SendMessage(words[0] == "press" ? "OnMouseDown" : "OnMouseUp");
	} else {
		Console.WriteLine("commands: wait SECONDS, click NAME, press, release");
		// Skips the state line, which follows every recognised command even when it did nothing.
		continue;
	}

	// Lists every active Text with its text and every active Button in parentheses, marked locked
	// when not interactable.
	Console.WriteLine("[" + Engine.Scenes[Application.loadedLevel].name + "] " + string.Join(" | ",
		Object.FindObjectsOfType<Behaviour>().Where(b => b is Button || b is Text)
			.Select(b => b is Text text ? text.gameObject.name + ": " + text.text?.Replace('\n', ' ') : "(" + b.gameObject.name + (((Button)b).interactable ? ")" : ", locked)"))));
	PlayerController player = Object.FindObjectOfType<PlayerController>();
	StandSpawner spawner = Object.FindObjectOfType<StandSpawner>();
	// nextStand is set in StandSpawner's Start, which runs on the first frame, so right after
	// click Play the score line waits for a wait.
	if (player != null && spawner != null && spawner.nextStand != null) {
		Transform stand = spawner.nextStand.transform;
		// Half the stand's width, as Spawn computes it: with the default collider width of 1 this
		// is localScale.x / 2.
		float half = stand.GetComponent<BoxCollider2D>().size.x * stand.localScale.x / 2;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "score {0}, player x {1:0.00}, next stand {2:0.00} to {3:0.00}",
			GameManager.GetInstance().score, player.transform.position.x, stand.position.x - half, stand.position.x + half));
	}
}
