using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one class, so that the tests run one at a time.
public class GameTests {

	/// <summary>
	/// Collects everything the scripts write, including the "sound: name" lines from AudioSource,
	/// so sounds can be checked.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		Scenes.Register ();
	}

	static void Play (string scene) {
		Engine.Load (scene);
		// One frame with no keys held, so every behaviour's Start has run before the test acts.
		Engine.Frame ();
	}

	static void Frames (int count, params string[] keys) {
		for (int i = 0; i < count; i++)
			Engine.Frame (keys);
	}

	static GameObject Player => Engine.objects.Find (o => o.name == "Player");
	/// <summary>
	/// Single throws unless exactly one active object holds a Tile, so this also checks that one
	/// tile runs at a time; the Sequencer's prefabs are inactive and are skipped.
	/// </summary>
	static GameObject RunningTile => Engine.objects.Single (o => o.activeInHierarchy && o.GetComponent<Tile> () != null);

	[Fact]
	public void AnyKeyStartsAndEscapeQuits () {
		Play ("StartScreen");
		Assert.Equal ("StartScreen", Engine.sceneName);
		// The scene switches at the end of this same frame, when Frame loads the requested next
		// scene.
		Engine.Frame ("x");
		Assert.Equal ("MainScene", Engine.sceneName);
		Engine.Frame ();
		Assert.False (Engine.quit);
		Engine.Frame ("escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void TilesRunFromTheSpawnPointAndNeverRepeat () {
		Play ("MainScene");
		Assert.DoesNotContain (Engine.objects, o => o.GetComponent<DestroyPrefabTiles> () != null);
		var tile = RunningTile.GetComponent<Tile> ();
		Assert.Equal (10, tile.transform.position.x);
		Engine.Frame ();
		// After one frame the tile has moved moveSpeed × deltaTime toward smaller x.
		Assert.Equal (10 - tile.moveSpeed * Time.deltaTime, tile.transform.position.x);
		Frames (39);
		// Forty frames in all bring the tile exactly to destroyAtZ; the next frame removes it and
		// starts a tile with a different lane layout.
		Assert.Equal (tile.destroyAtZ, tile.transform.position.x);
		var lane = tile.GetComponentInChildren<Collider> ().name;
		Engine.Frame ();
		Assert.DoesNotContain (tile.gameObject, Engine.objects);
		Assert.NotEqual (lane, RunningTile.GetComponentInChildren<Collider> ().name);
	}

	[Fact]
	public void KeysChangeLaneAndJumpOnce () {
		Play ("MainScene");
		var controller = Player.GetComponent<PlayerController> ();
		Engine.Frame ("d");
		Engine.Frame ("rightarrow");
		// Two separate key frames, one per lane step, move the player two offsets toward negative
		// z.
		Assert.Equal (-2 * controller.movementOffset, Player.transform.position.z);
		Engine.Frame ("a");
		Engine.Frame ("leftarrow");
		Assert.Equal (0, Player.transform.position.z);
		Engine.Frame ("space");
		Assert.Equal (controller.jumpHeight, Player.transform.position.y);
		Engine.Frame ("space");
		// The second space comes while airborne, so the height has already dropped below
		// jumpHeight, and only one jump sound is written.
		Assert.InRange (Player.transform.position.y, 1, controller.jumpHeight - 0.01f);
		Assert.Single (output.ToString ().Split ('\n'), line => line.Contains ("jumpSound"));
		Frames (20);
		Assert.Equal (0, Player.transform.position.y);
	}

	[Fact]
	public void StarsLivesAndWalls () {
		Play ("MainScene");
		// the middle lanes of the first two tiles reach the player: a Collectible and a GameOverObstacle
		Frames (11);
		Assert.DoesNotContain (Engine.objects, o => o.transform.parent == RunningTile.transform && o.transform.position.z == 0);
		Frames (41);
		Assert.DoesNotContain (Engine.objects, o => o.transform.parent == RunningTile.transform && o.transform.position.z == 0);
		Assert.Contains ("Stars = 1 | Lives = 2", Scenes.Screen ());
		Assert.Contains ("sound: collectibleSound", output.ToString ());
		Assert.Contains ("sound: deathSound", output.ToString ());
		Frames (6, "a");
		Engine.Frame ();
		Assert.Equal (-4, Player.transform.position.z);
	}

	[Fact]
	public void NoLivesLeftShowsTheScoreAndAKeyPlaysAgain () {
		Play ("MainScene");
		string hud = null;
		// Holds x every frame until the scene leaves MainScene, at most 300 frames; hud keeps the
		// last main-scene screen.
		for (int i = 0; i < 300 && Engine.sceneName == "MainScene"; i++) {
			hud = Scenes.Screen ();
			Engine.Frame ("x");
		}
		// a key still held from the main scene does not skip the score
		Engine.Frame ("x");
		Assert.Equal ("GameOver | Your score = " + PlayerController.ringCount, Scenes.Screen ());
		Assert.StartsWith ("MainScene | Stars = " + PlayerController.ringCount + " | Lives = 1", hud);
		// Releasing the key and then pressing it again restarts the game with no stars and three
		// lives.
		Engine.Frame ();
		Engine.Frame ("x");
		Engine.Frame ();
		Assert.Contains ("Stars = 0 | Lives = 3", Scenes.Screen ());
	}
}
