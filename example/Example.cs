// The start: does Unity's part for the scripts in src/: the levels, each level's scene, and a frame for each
// line of standard input (see README).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Example {

	/// <summary>
	/// Starts at the main menu, then runs one 0.1 s frame for each line of input until input ends
	/// or Application.quit is set. In each line, "x=…" and "y=…" move the Character before the
	/// frame, and every other word must be a KeyCode name, or Enum.Parse throws. For example, "D
	/// x=3" places the player at x 3 and then runs a frame with D held.
	/// </summary>
	public static void Main() {
		Start("MainMenu");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (word.StartsWith("x=")) {
					// position is a field of a struct type held in a Transform field, so this
					// assignment changes the stored position in place.
					Find("Character").position.x = float.Parse(word.Substring(2));
				} else if (word.StartsWith("y=")) {
					Find("Character").position.y = float.Parse(word.Substring(2));
				} else {
					keys.Add(Enum.Parse<KeyCode>(word));
				}
			}
			// Keys named on one line are held only for that frame; a key on two lines in a row
			// counts as down only on the first.
			Application.Frame(0.1f, keys.ToArray());
			// Printed after the frame, so the line shows the state the frame left.
			Print();
		}
	}

	/// <summary>
	/// Sets the levels before loading, because LoadLevel looks the name up in this array: MainMenu
	/// is index 0, blockout_test2 is 1 and level1 is 2.
	/// </summary>
	public static void Start(string level) {
		Application.levels = new[] { "MainMenu", "blockout_test2", "level1" };
		Application.buildScene = Build;
		Application.LoadLevel(level);
	}

	/// <summary>
	/// LoadLevel calls this with the level's name. MainMenu gets a single object, and both play
	/// levels get the same scene. Along x they have the enemy at -5, checkpoints at 10 and 20, Blue
	/// at 15, Green at 25, Hazard at 30, Platform at 40, Rotator at 45 and End at 50.
	/// </summary>
	public static void Build(string level) {
		if (level == "MainMenu") {
			new GameObject("MainMenu").AddComponent<MainMenu>();
			return;
		}
		GameObject camera = Place("Camera", 0), player = Place("Character", 0, tag: "Player"), enemy = Place("Enemy", -5), hazard = Place("Hazard", 30);
		GameObject blue = Place("Blue", 15, 2), green = Place("Green", 25, 2), platform = Place("Platform", 40, 0.5f);
		GameWorld world = Place("GameWorld", 0).AddComponent<GameWorld>();
		world.checkpoint = new[] { Place("Checkpoint0", 10, tag: "Checkpoint"), Place("Checkpoint1", 20, tag: "Checkpoint") };
		// Only these five objects take part in the frame's overlap test; with unit scale, two of
		// them touch when their centres are less than 1 apart on every axis.
		foreach (GameObject o in new[] { player, enemy, hazard, world.checkpoint[0], world.checkpoint[1] }) {
			o.AddComponent<Collider>();
		}
		// Transparent sits at y -10 with no Collider; it is placed only so that its Renderer holds
		// a material.
		foreach (GameObject o in new[] { blue, green, platform, Place("Transparent", 0, -10) }) {
			o.AddComponent<Renderer>();
		}
		world.player = player;
		world.enemy = enemy;
		world.start = Place("Start", 0);
		world.end = Place("End", 50);
		world.enemyRespawnDistance = 5;
		player.AddComponent<Animator>();
		player.AddComponent<PlayerScript>();
		CameraControl follow = player.AddComponent<CameraControl>();
		follow.cameraTransform = camera.AddComponent<Camera>();
		follow.height = 2;
		follow.distance = -10;
		follow.rotateX = 20;
		EnemyScript chase = enemy.AddComponent<EnemyScript>();
		chase.speed = 1;
		chase.enemyStart = Place("EnemyStart", -5);
		hazard.AddComponent<HazardScript>();
		platform.renderer.material.color = new Color(0, 0, 0, 0.5f);
		MovingPlatform moving = platform.AddComponent<MovingPlatform>();
		moving.maxHeight = 1;
		moving.speed = 1;
		moving.fadeSpeed = 1;
		Place("Rotator", 45).AddComponent<RotateObject>().ry = 90;
		camera.AddComponent<NoiseEffect>();
		camera.AddComponent<GrayscaleEffect>();
		CameraSwitch colours = camera.AddComponent<CameraSwitch>();
		colours.blues = new[] { blue };
		colours.greens = new[] { green };
		colours.noiseScale = 1;
		colours.noiseDistance = 10;
		colours.lateFade = 1;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Application.scene, so every placed object
	/// belongs to the level being built; z stays 0.
	/// </summary>
	static GameObject Place(string name, float x, float y = 0, string tag = "Untagged") {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y);
		return o;
	}

	/// <summary>
	/// Gives null when no object has that name, as for Character in the MainMenu scene.
	/// </summary>
	static Transform Find(string name) {
		GameObject o = GameObject.Find(name);
		return o == null ? null : o.transform;
	}

	/// <summary>
	/// Without a Character only the level name is printed. Otherwise Enemy, Platform, Rotator, Blue
	/// and Camera must all exist, as they do in scenes made by Build.
	/// </summary>
	static void Print() {
		string line = "level " + Application.loadedLevelName;
		Transform player = Find("Character"), platform = Find("Platform"), camera = Find("Camera");
		if (player != null) {
			Animator animator = player.GetComponent<Animator>();
			line += string.Format(" | player {0} {1} Direction {2} playback {3} | enemy {4} | platform {5:0.##} alpha {6:0.##} | rotator {7} | camera {8} {9} | grain {10:0.##} grayscale {11} | blues alpha {12:0.##}",
				player.position, player.rotation, animator.GetInteger("Direction"), animator.playback, Find("Enemy").position, platform.position.y,
				platform.renderer.material.color.a, Find("Rotator").rotation, camera.position, camera.rotation, camera.GetComponent<NoiseEffect>().grainIntensityMin,
				camera.GetComponent<GrayscaleEffect>().enabled, Find("Blue").renderer.material.color.a);
		}
		Console.WriteLine(line);
	}
}
