/*
 * Drives the GamePlay scene frame by frame and checks soldiers, dinosaurs, camera shake, firing,
 * zoom and pause. Each test first calls StartGamePlay, which starts the program, touches the first
 * unlocked level and deactivates the named objects, so only the enemies under test act. Until
 * polls a condition once per frame, and Host.Play lets the game run for a span of seconds. The
 * tests read public fields of the game scripts and look up tagged objects in the scene.
 */
using System;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	// Loads GamePlay from the level selection, with the named objects taken out of play.
	static GameObject StartGamePlay(params string[] hidden)
	{
		// The dinosaur test calls this a second time to begin again from a fresh start.
		Program.Start();
		Program.Touch("unlockedLevel1");
		// GameObject.Find returns only active objects, so each name must still be active here.
		// Otherwise Find gives null and SetActive throws.
		foreach (string name in hidden)
			GameObject.Find(name).SetActive(false);
		return GameObject.Find("Player");
	}

	static bool Until(Func<bool> condition, float seconds)
	{
		// Counts 30 frames per second. Until(c, 4.5f) checks before each of at most 135 frames,
		// and the check after the loop sees the state after the last frame.
		for (int i = 0; i < seconds * 30; i++)
		{
			if (condition())
				return true;
			Host.Frame();
		}
		return condition();
	}

	static GameObject Soldier()
	{
		return GameObject.Find("Soldier(Clone)");
	}

	[Fact]
	public void SoldiersComeOneAtATimeFireAndDieWhenHit()
	{
		GameObject player = StartGamePlay("Allosaurus", "Dinosaur");
		GameController controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
		EnemySpawner spawner = GameObject.Find("EnemySpawner").GetComponent<EnemySpawner>();
		int soldiers = 0;
		// The loop ends when no soldier appears within 4.5 s. Each pass follows one soldier from
		// spawn to removal.
		while (Until(() => Soldier() != null, 4.5f))
		{
			soldiers++;
			EnemyScript soldier = Soldier().GetComponent<EnemyScript>();
			// Waits up to 8 s for isRun to clear. It then requires this soldier to be the only
			// Enemy-tagged object and to be playing a firing clip.
			Assert.True(Until(() => !soldier.isRun, 8));
			Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
			Assert.Contains(soldier.animation.current, new[] { "Fire_standing", "Fire_lying" });
			if (soldiers == 1)
			{
				PlayerScript health = player.GetComponent<PlayerScript>();
				// Waits until 0.1 s past game time 19.1, or only 0.1 s if that time has passed.
				// For example, at Time.time 6 it waits 13.2 s, so the first hit lands between 10 s
				// and about 19.2 s.
				Assert.True(Until(() => health.health < 100, Math.Max(0, 19.1f - Time.time) + 0.1f));
				Assert.True(Time.time >= 10);
				Assert.Equal(98, health.health);
				// Each hit costs 2 health. After the first, none comes for 29.8 s, yet one comes
				// within the following 20.5 s.
				Host.Play(29.8f);
				Assert.Equal(98, health.health);
				Assert.True(Until(() => health.health == 96, 20.5f));

				// Between 9 and 11 new MuzzleFlash objects appear in 7 s, and a flash sits within
				// 2 units of the soldier.
				int flashes = GameObject.FindGameObjectsWithTag("MuzzleFlash").Length;
				Host.Play(7);
				Assert.InRange(GameObject.FindGameObjectsWithTag("MuzzleFlash").Length - flashes, 9, 11);
				Assert.True(Vector3.Distance(GameObject.FindGameObjectWithTag("MuzzleFlash").transform.position, soldier.transform.position) < 2);
			}
			// One touch kills, so the kill count equals the number of soldiers handled so far.
			Program.Touch("Fire Button");
			Assert.Equal(soldiers, controller.enemyKilled);
			Assert.Equal("Die_knocked_backward", soldier.animation.current);
			// The body stays 1.9 s and is gone by 2.1 s.
			Host.Play(1.9f);
			Assert.NotNull(Soldier());
			Host.Play(0.2f);
			Assert.Null(Soldier());
			// The next one comes no sooner than 5 s after the death.
			Host.Play(2.8f);
			Assert.Null(Soldier());
		}
		// When no further soldier comes, soldiersSpawned reads 0 and between 3 and 6 soldiers have
		// been handled.
		Assert.Equal(0, spawner.soldiersSpawned);
		Assert.InRange(soldiers, 3, 6);
	}

	// The dinosaur's script and the Animation that plays its clips (the Allosaurus's is on its model).
	static dynamic Dinosaur(GameObject body, out Animation animation)
	{
		animation = (body.transform.FindChild("Allosaurus_01") ?? body.transform).GetComponent<Animation>();
		// The cast to object lets ?? choose between the two unrelated script types. The result is
		// dynamic, so the test reads target, speed, noSearch and HP by name.
		return (object)body.GetComponent<DinosaurScript>() ?? body.GetComponent<Dinosaur2Script>();
	}

	[Theory]
	[InlineData("Allosaurus", "Dinosaur", "Allosaurus_Walk", "Allosaurus_Run", 8, "Allosaurus_Attack02", 10, 3, "Allosaurus_Die")]
	[InlineData("Dinosaur", "Allosaurus", "Walk", "Run", 10, "Landed_eat", 8, 2, "Death")]
	public void DinosaurComesInStrikesOnceAndDiesByItsHits(string name, string other, string walk, string run, float runSpeed, string strike, float range, int hits, string die)
	{
		// Hides the other dinosaur and the spawner, so only this dinosaur acts.
		GameObject player = StartGamePlay(other, "EnemySpawner");
		GameObject body = GameObject.Find(name);
		Animation animation;
		dynamic dinosaur = Dinosaur(body, out animation);
		GameController controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();

		// It first heads for a Point-tagged target and later turns on the player.
		Assert.True(Until(() => dinosaur.target != null, 10));
		Assert.Equal("Point", dinosaur.target.tag);
		Assert.True(Until(() => dinosaur.target == player, 30));
		// && binds tighter than ||, so the run clip counts only when speed equals runSpeed.
		Assert.True(animation.current == walk || animation.current == run && dinosaur.speed == runSpeed);
		// Distance is measured from the world origin, where the test takes the player to be. Range
		// is 10 for Allosaurus and 8 for Dinosaur.
		Assert.True(Until(() => body.transform.position.magnitude < range, 40));
		Assert.Equal(strike, animation.current);
		// The strike lands between 0.9 and 1.1 s after its clip starts, setting playerAttacked and
		// enabling the camera shake.
		Host.Play(0.9f);
		Assert.False(controller.playerAttacked);
		Host.Play(0.2f);
		Assert.True(controller.playerAttacked);
		Assert.True(player.transform.FindChild("FPSCamera").GetComponent<CameraShake>().enabled);
		Host.Play(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("BloodSplatters"));

		// Hit far off, before the decision point: it ignores the points and runs at the player.
		player = StartGamePlay(other, "EnemySpawner");
		body = GameObject.Find(name);
		dinosaur = Dinosaur(body, out animation);
		// The first hit, given right after start, sets noSearch.
		Program.Touch("Fire Button");
		Assert.True(dinosaur.noSearch);
		Assert.True(Until(() => dinosaur.target == player, 1));
		Assert.Equal(run, animation.current);
		// Stops on reaching range or on a change of target. The next assert requires that the
		// target never changed.
		Assert.True(Until(() => dinosaur.target != player || body.transform.position.magnitude < range, 30));
		Assert.Equal(player, dinosaur.target);
		// hits is the total, and the first was given above. Allosaurus takes hits 2 and 3, with HP
		// still positive before each.
		for (int hit = 2; hit <= hits; hit++)
		{
			Assert.True(dinosaur.HP > 0);
			Program.Touch("Fire Button");
		}
		Assert.True(dinosaur.HP <= 0);
		// One frame lets the death clip start.
		Host.Frame();
		Assert.Equal(die, animation.current);
		// The body is removed between 2.4 and 2.6 s after death.
		Host.Play(2.4f);
		Assert.NotNull(GameObject.Find(name));
		Host.Play(0.2f);
		Assert.Null(GameObject.Find(name));
	}

	[Fact]
	public void CameraShakeMovesTheCameraAboutItsRestForShakeSecondsThenPutsItBack()
	{
		Transform fpsCamera = StartGamePlay().transform.FindChild("FPSCamera");
		Vector3 rest = fpsCamera.localPosition;
		// Once enabled by hand, the shake moves the camera at most 0.7 from rest by 0.5 s and puts
		// it back exactly by 1.1 s.
		fpsCamera.GetComponent<CameraShake>().enabled = true;
		Host.Play(0.5f);
		Assert.NotEqual(rest, fpsCamera.localPosition);
		Assert.True(Vector3.Distance(rest, fpsCamera.localPosition) <= 0.7f);
		Host.Play(0.6f);
		Assert.Equal(rest, fpsCamera.localPosition);
	}

	[Fact]
	public void FireShootsWhatThePlayerFacesAndAMissChangesNothing()
	{
		GameObject player = StartGamePlay("Allosaurus", "Dinosaur");
		GameController controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
		Assert.True(Until(() => Soldier() != null && Soldier().GetComponent<EnemyScript>().actionPointReached, 10));
		// A point 100 units along x gives a direction with no soldier in it, so the kill count
		// must stay 0.
		GameObject aside = new GameObject("Aside");
		aside.transform.position = new Vector3(100, 0, 0);
		player.transform.LookAt(aside.transform);
		Program.Touch("Fire Button");
		Assert.Equal(0, controller.enemyKilled);

		player.transform.LookAt(Soldier().transform);
		Program.Touch("Fire Button");
		Assert.Equal(1, controller.enemyKilled);
	}

	[Fact]
	public void ZoomPressesGiveZoomedInZoomedFurtherThenNormal()
	{
		Camera fpsCamera = StartGamePlay().transform.FindChild("FPSCamera").GetComponent<Camera>();
		// Four presses show the cycle has three states: 20, 10, back to 60, then 20 again.
		float[] fieldsOfView = { 20, 10, 60, 20 };
		foreach (float fieldOfView in fieldsOfView)
		{
			Program.Touch("Zoom Button");
			Assert.Equal(fieldOfView, fpsCamera.fieldOfView);
		}
	}

	[Fact]
	public void PauseStopsGameTime()
	{
		StartGamePlay();
		GameObject allosaurus = GameObject.Find("Allosaurus");
		try
		{
			Host.Play(1);
			Program.Touch("Pause button");
			Assert.True(GameObject.Find("GeneralScripts").GetComponent<GameController>().isPaused);
			float time = Time.time;
			Vector3 position = allosaurus.transform.position;
			Host.Play(3);
			Assert.Equal(time, Time.time);
			Assert.Equal(position, allosaurus.transform.position);
		}
		finally
		{
			// Time.timeScale is static engine state, so it is put back to 1 even if an assert
			// fails, lest later tests run with time stopped.
			Time.timeScale = 1;
		}
	}
}
