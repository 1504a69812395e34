// Does the host's part for the UnityEngine stand-in: builds the scenes that the scripts load by name
// and plays one frame for each typed line, holding the keys named on it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
Engine.Load ("StartScreen");
string line;
// Engine.quit is checked before reading, so Escape ends play without waiting for another line. A
// null line means input has ended.
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	// Empty entries are dropped so that doubled spaces add no nameless key. A blank line plays a
	// frame with nothing held, which releases every key so the next press counts as new.
	Engine.Frame (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
	Console.WriteLine (Scenes.Screen ());
}

public static class Scenes {

	public static void Register () {
		Engine.scenes["StartScreen"] = () => Make ("StartScreen", 0, 0).AddComponent<startScreenController> ();
		Engine.scenes["MainScene"] = () => {
			var camera = Make ("Main Camera", 0, 0);
			camera.AddComponent<Camera> ();
			camera.AddComponent<AudioSource> ();
			camera.AddComponent<GameController> ();
			var player = Make ("Player", 0, 0);
			player.AddComponent<Collider> ();
			player.AddComponent<Rigidbody> ();
			var controller = player.AddComponent<PlayerController> ();
			controller.movementOffset = 1;
			// Each AudioClip field gets a clip named after the field, so a PlayOneShot prints, for
			// example, "sound: jumpSound".
			foreach (var field in typeof (PlayerController).GetFields ())
				if (field.FieldType == typeof (AudioClip))
					field.SetValue (controller, new AudioClip { name = field.Name });
			controller.scoreTextCanvas = MakeCanvas ("ScoreCanvas");
			controller.livesTextCanvas = MakeCanvas ("LivesCanvas");
			Make ("WallLeft", 0, 6).AddComponent<Collider> ();
			Make ("WallRight", 0, -6).AddComponent<Collider> ();
			var sequencer = Make ("Sequencer", 0, 0).AddComponent<Sequencer> ();
			// Tiles appear at x = 10 and run toward the player at x = 0.
			sequencer.tileSpawnPoint = Make ("TileSpawnPoint", 10, 0).transform;
			sequencer.tiles.Add (MakeTile ("Obstacle", "Collectible", "Sphere"));
			sequencer.tiles.Add (MakeTile ("Sphere01", "GameOverObstacle", "Obstacle01"));
			Make ("Tile", 20, 0).AddComponent<DestroyPrefabTiles> ();
		};
		Engine.scenes["GameOver"] = () => Make ("GameOver", 0, 0).AddComponent<GameOverController> ().scoreTextCanvas = MakeCanvas ("ScoreCanvas");
	}

	// What the screen shows: the scene, its texts and the player's position.
	public static string Screen () {
		var texts = Engine.objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null).Select (t => t.text);
		var player = Engine.objects.Find (o => o.name == "Player");
		// For example: "MainScene | Stars = 1 | Lives = 2 | Player (0.0, 0.0, 0.0)".
		return string.Join (" | ", texts.Prepend (Engine.sceneName)) + (player == null ? "" : " | Player " + player.transform.position);
	}

	static GameObject Make (string name, float x, float z, Transform parent = null) {
		var gameObject = new GameObject (name);
		gameObject.transform.parent = parent;
		gameObject.transform.position = new Vector3 (x, 0, z);
		return gameObject;
	}

	static Canvas MakeCanvas (string name) {
		var canvas = Make (name, 0, 0).AddComponent<Canvas> ();
		// The Text sits on a child, so callers must reach it through GetComponentInChildren.
		Make ("Text", 0, 0, canvas.transform).AddComponent<Text> ();
		return canvas;
	}

	// A tile prefab, inactive until the Sequencer copies it, with one thing on each lane z = -1, 0 and 1.
	static Tile MakeTile (params string[] lanes) {
		var tile = Make ("Tile", 0, 0);
		// It is made inactive before any component is added, so the prefab's own scripts never
		// start or update.
		tile.SetActive (false);
		for (int i = 0; i < lanes.Length; i++)
			Make (lanes[i], 0, i - 1, tile.transform).AddComponent<Collider> ();
		return tile.AddComponent<Tile> ();
	}
}
