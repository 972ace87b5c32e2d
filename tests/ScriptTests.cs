// A test for each thing that the scripts do, through the example's scenes and the stand-in's frames.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's engine is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so log holds only that test's console output.
/// </summary>
public class ScriptTests {
	readonly StringWriter log = new StringWriter();

	public ScriptTests() { Console.SetOut(log); }

	static void Frame(params KeyCode[] keys) { Application.Frame(0.1f, keys); }

	static Transform Find(string name) { return GameObject.Find(name).transform; }

	/// <summary>
	/// LoadLevel clears the scene first, so each call gives a fresh level with no objects left from
	/// before.
	/// </summary>
	static Transform Play(string level) {
		Example.Start(level);
		return Find("Character");
	}

	[Fact]
	public void MainMenu() {
		// Main ends when the reader runs out of lines, and the log keeps every printed frame.
		Console.SetIn(new StringReader("Return\n"));
		Example.Main();
		Assert.Contains("level blockout_test2", log.ToString());
		Console.SetIn(new StringReader("Escape\nReturn\n"));
		Example.Main();
		Assert.EndsWith("level MainMenu" + Environment.NewLine, log.ToString());
		// SendMessage finds the method by name through reflection, so a private method is called
		// too.
		GameObject.Find("MainMenu").SendMessage("SwitchToLevel1");
		Assert.Contains("Switch to level1", log.ToString());
	}

	[Fact]
	public void PlayerFacesTheKeyAndPlaysBackWhenIdle() {
		Transform player = Play("blockout_test2");
		Animator animator = player.GetComponent<Animator>();
		Frame(KeyCode.A);
		// Struct equality compares all four fields, so the rotation must match them exactly.
		Assert.Equal(new Quaternion(0, 180, 0, 1), player.rotation);
		Assert.False(animator.playback);
		Frame();
		Assert.True(animator.playback);
		Frame(KeyCode.D);
		Assert.Equal(new Quaternion(0, 0, 0, 1), player.rotation);
		Assert.False(animator.playback);
	}

	[Fact]
	public void Jump() {
		Animator animator = Play("blockout_test2").GetComponent<Animator>();
		// Space is held only in the first of these frames; Direction is read after the third frame
		// and again after the fourth.
		Frame(KeyCode.Space);
		Frame();
		Frame();
		Assert.Equal(1, animator.GetInteger("Direction"));
		Frame();
		Assert.Equal(2, animator.GetInteger("Direction"));
	}

	[Fact]
	public void PlayerTriggerLog() {
		Transform player = Play("blockout_test2");
		// At x 30 the player overlaps Hazard and neither checkpoint, which sit at 10 and 20.
		player.position.x = 30;
		Frame();
		Assert.Contains("A COLLISION HAS BEEN MADE", log.ToString());
		Assert.DoesNotContain("CHECKPOINT", log.ToString());
		player.position.x = 10;
		Frame();
		Assert.Contains("THE COLLISION IS A CHECKPOINT", log.ToString());
	}

	[Fact]
	public void CheckpointsAreSetUpAndCrossedOnce() {
		Play("blockout_test2").position.x = 11;
		Frame();
		Frame();
		Assert.Contains("The 1Checkpoint has been set up", log.ToString());
		// Split gives n + 1 parts for n matches, so 2 means the phrase appeared exactly once over
		// the two frames.
		Assert.Equal(2, log.ToString().Split("The 0Checkpoint has been crossed").Length);
	}

	[Fact]
	public void LevelEndLoadsTheNextLevelThenLevel0() {
		Play("blockout_test2").position.x = 51;
		Frame();
		// level1 is index 2, the last level, so the next end should wrap to index 0.
		Assert.Equal("level1", Application.loadedLevelName);
		Find("Character").position.x = 51;
		Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HazardRespawnsThePlayerAtTheHighestCrossedCheckpointOrStart() {
		Transform player = Play("blockout_test2");
		player.position.x = 30;
		Frame();
		// The enemy's 15 is the checkpoint's 20 less enemyRespawnDistance 5.
		Assert.Equal(20, player.position.x);
		Assert.Equal(15, Find("Enemy").position.x);

		player = Play("blockout_test2");
		Find("Hazard").position.x = player.position.x = 5;
		Frame();
		// With no checkpoint crossed, the player goes to Start at 0 and the enemy to 0 - 5.
		Assert.Equal(0, player.position.x);
		Assert.Equal(-5, Find("Enemy").position.x);

		player = Play("blockout_test2");
		player.gameObject.tag = "Untagged";
		player.position.x = 30;
		Frame();
		Assert.Equal(30, player.position.x);
	}

	[Fact]
	public void EnemyChases() {
		Transform player = Play("blockout_test2"), enemy = Find("Enemy");
		enemy.position.x = 7;
		Frame();
		// After one frame the enemy is 0.1 past EnemyStart at -5 (speed 1 × 0.1 s), not at the 7
		// set above.
		Assert.Equal(-4.9, enemy.position.x, 3);
		// -4.5 is 0.4 from the enemy at -4.9, so 0.8 < 2 and the two boxes overlap.
		player.position.x = -4.5f;
		Frame();
		Assert.Equal(0, player.position.x);
		Assert.Equal(-5, enemy.position.x);
	}

	[Fact]
	public void CameraFollows() {
		Play("blockout_test2").position = new Vector3(3, 1);
		Frame();
		// Player (3, 1) plus height 2 in y and distance -10 in z.
		Assert.Equal(new Vector3(3, 3, -10), Find("Camera").position);
		// 20 degrees about x: (sin 10, 0, 0, cos 10).
		Assert.Equal(0.1736, Find("Camera").rotation.x, 3);
		Assert.Equal(0.9848, Find("Camera").rotation.w, 3);
		Find("Character").GetComponent<CameraControl>().rotateZ = 180;
		Frame();
		Assert.Equal(0.9848, Find("Camera").rotation.z, 3);
	}

	[Fact]
	public void ColourSwitch() {
		Example.Start("blockout_test2");
		Renderer blue = Find("Blue").renderer, green = Find("Green").renderer;
		Material transparent = Find("Transparent").renderer.material, blueMat = blue.material, greenMat = green.material;
		Frame();
		// Assert.Same checks that it is the same Material instance, not an equal value.
		Assert.Same(transparent, blue.material);
		Assert.Same(greenMat, green.material);
		Frame(KeyCode.M);
		Assert.False(Find("Camera").GetComponent<GrayscaleEffect>().enabled);
		Assert.Same(blueMat, blue.material);
		Assert.Same(transparent, green.material);
	}

	[Fact]
	public void NoiseRisesNearTheEnemyInXOrInLevel1YAndNotInTheMainMenu() {
		Transform player = Play("blockout_test2");
		NoiseEffect noise = Find("Camera").GetComponent<NoiseEffect>();
		Frame(); // the enemy 5 away; noiseDistance 10 and half the enemy's width
		// 1 - 5 / 10.5 ≈ 0.524.
		Assert.Equal(1 - 5 / 10.5, noise.grainIntensityMin, 3);
		Assert.Equal(1 - 5 / 10.5, Find("Blue").renderer.material.color.a, 3);
		player.position.x = 40;
		Frame();
		Assert.Equal(0, noise.grainIntensityMin);

		Play("level1").position = new Vector3(40, 3);
		Frame();
		Assert.Equal(1 - 3 / 10.5, Find("Camera").GetComponent<NoiseEffect>().grainIntensityMin, 3);

		Example.Start("MainMenu");
		// The scene now has play objects while loadedLevelName is still MainMenu.
		Example.Build("blockout_test2");
		Frame();
		Assert.Equal(0, Find("Camera").GetComponent<NoiseEffect>().grainIntensityMin);
	}

	[Fact]
	public void PlatformTurnsAtItsHeightsAndFadesInWhileAOrDIsHeld() {
		Example.Start("blockout_test2");
		Transform platform = Find("Platform");
		Frame(KeyCode.D);
		// 0.5 - 1 × 0.1 while alpha rises from 0.5 by 0.1.
		Assert.Equal(0.4, platform.position.y, 3);
		Assert.Equal(0.6, platform.renderer.material.color.a, 3);
		Frame();
		Assert.Equal(0.5, platform.renderer.material.color.a, 3);
		platform.position.y = -0.05f;
		Frame();
		Frame();
		// Just below 0, and below in the later case just above maxHeight 1, the platform is back
		// at the same height after two frames.
		Assert.Equal(-0.05, platform.position.y, 3);
		platform.position.y = 1.05f;
		Frame();
		Frame();
		Assert.Equal(1.05, platform.position.y, 3);
	}

	[Fact]
	public void RotateObjectTurnsEveryFrame() {
		Example.Start("blockout_test2");
		Frame();
		Frame();
		// (0, 1, 0, 0) is a half turn about y, since Turn takes sin and cos of 180 · π / 360.
		Assert.Equal(1, Find("Rotator").rotation.y, 3);
		Assert.Equal(0, Find("Rotator").rotation.w, 3);
	}
}
