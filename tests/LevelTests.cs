/*
 * Plays the level scene from Scenes.Level and checks its rules end to end: zombie spawning and its
 * cap, player movement limits, gun range, rate and reload, zombie damage, bullets and slashes,
 * crate bonuses, the switch to level two at a score of 500, pausing, game over and the HUD. Each
 * test starts with Play.Level, usually switches off spawning and empties the gun so that only the
 * objects it places act, and then pokes the ScoreCounter and RayCastHit statics directly. Time is
 * counted in Play's 1/60 s frames, so an expected distance is speed times seconds; several tests
 * drive Engine.Frame by hand to reset health every frame and keep the player alive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level jobs, on the example's scene 0.
public class LevelTests
{
	/// <summary>
	/// Every live object tagged Enemy, whatever its kind, so zombies, females and crates all count.
	/// </summary>
	static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

	/// <summary>
	/// A still, enemy-tagged collider of radius 1 at x 178 and the given z, for the gun to aim at.
	/// </summary>
	static GameObject Target(float z)
	{
		var target = new GameObject("Target") { tag = "Enemy" };
		target.AddComponent<Collider>().radius = 1;
		target.transform.position = new Vector3(178, 0, z);
		return target;
	}

	[Fact]
	public void LevelStartSpawnsZombiesAtTheSpawnPointsAndDrawsTheHud()
	{
		Play.Level();
		Play.Frames(1);
		// Null entries are dropped, as GUI.drawn also holds drawings with no text.
		Assert.Equal(new[] { "Ammo:", "15", "Score:", "0", "Head Shot:", "0" }, Play.Texts.Where(t => t != null));
		Assert.Empty(Enemies);
		Play.Frames(0.6f);
		// Nothing has spawned after 1 s; by 1.6 s there is exactly one zombie, within 1.5 of one
		// of the six spawn points.
		var zombie = Assert.Single(Enemies, o => o.GetComponent<Zombie>());
		var points = new[] { Play.Spawning.spawn1, Play.Spawning.spawn2, Play.Spawning.spawn3, Play.Spawning.spawn4, Play.Spawning.spawn5, Play.Spawning.spawn6 };
		Assert.Contains(points, p => Vector3.Distance(p.position, zombie.transform.position) < 1.5f);
	}

	[Fact]
	public void LevelOneStopsSpawningAtSixteenEnemies()
	{
		Play.Level();
		Play.Gun.ammo = 0;
		var most = 0;
		// 40 seconds of frames, with health reset each frame and no ammo, so nothing dies and the
		// enemy count only shows the spawner's cap.
		for (var frame = 0; frame < 40 * 60; frame++)
		{
			ScoreCounter.Health = 5;
			Engine.Frame(new string[0]);
			most = System.Math.Max(most, Enemies.Length);
		}
		Assert.InRange(most, 16, 17);
	}

	[Fact]
	public void LeftAndRightMoveThePlayerWithinTheRoad()
	{
		Play.Level();
		Play.Frames(0.5f, "right");
		// Half a second of right should bring x to 185.5; holding on, x stops at exactly 192, and
		// "a" takes it left until it stops at 165.
		Assert.Equal(185.5f, Play.Player.transform.position.x, 0.3f);
		Play.Frames(2, "right");
		Play.Frames(0.1f);
		Assert.Equal(192, Play.Player.transform.position.x);
		Play.Frames(3, "a");
		Play.Frames(0.1f);
		Assert.Equal(165, Play.Player.transform.position.x);
	}

	[Fact]
	public void GunFiresAtAnEnemyAheadEveryQuarterSecondAndReloads()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Target(90);
		Play.Frames(0.2f);
		Assert.Equal(15, Play.Gun.ammo);
		// A target at z 90 is in range: 15 rounds after 0.2 s and 11 at 1.1 s, four shots in 0.9
		// s, about one each quarter second.
		Play.Frames(0.9f);
		Assert.Equal(11, Play.Gun.ammo);
		Play.Press("s");
		Assert.Contains("Reloading...", Play.Texts);
		// Reload shows "Reloading..." and, 0.8 s later, the Ammo label again with a full 15
		// rounds.
		Play.Frames(0.8f);
		Assert.Contains("Ammo:", Play.Texts);
		Assert.Equal(15, Play.Gun.ammo);
	}

	[Fact]
	public void GunHoldsFireWithNoRoundsBeyondRangeOrWhileHurt()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		// At z 110 the target is out of range and no round is spent in a second; at 90 it is in
		// range, but the damage flag still holds fire.
		var target = Target(110);
		Play.Frames(1);
		Assert.Equal(15, Play.Gun.ammo);
		target.transform.position = new Vector3(178, 0, 90);
		RayCastHit.gotdamage = true;
		Play.Frames(1);
		Assert.Equal(15, Play.Gun.ammo);
		RayCastHit.gotdamage = false;
		Play.Gun.ammo = 0;
		Play.Frames(1);
		// With no rounds, no round is spent and no projectile is made.
		Assert.Equal(0, Play.Gun.ammo);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Projectile"));
	}

	[Fact]
	public void ZombiesWalkAtThePlayerAndHurtHerOnce()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Play.Gun.ammo = 0;
		var zombie = Play.Zombie(170, 50, Vector3.back);
		Play.Frames(1);
		// Starting at z 50 and walking back, the zombie is at z 41 after a second, 9 units a
		// second.
		Assert.True(Vector3.Distance(new Vector3(170, 0, 41), zombie.transform.position) < 0.01f);
		Play.Frames(4);
		Assert.Equal(Color.red, Play.Body);
		Assert.Equal("Hurt", Play.Animation);
		Assert.Equal(4, ScoreCounter.Health);
		// Three more seconds beside the player should cost no second health point.
		Play.Frames(3);
		Assert.Equal(4, ScoreCounter.Health);
	}

	[Fact]
	public void BulletsKillZombiesAndCountHeadShots()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Play.Gun.ammo = 0;
		var zombie = Play.Zombie(170, 50, Vector3.back);
		// Each Shoot puts a bullet on the zombie and waits 0.3 s; two leave it alive with one head
		// shot counted, and the third kills it for 10 points.
		Play.Shoot(zombie);
		Play.Shoot(zombie);
		Assert.True(zombie);
		Assert.Equal(1, ScoreCounter.HeadShot);
		Play.Shoot(zombie);
		Assert.False(zombie);
		Assert.Equal(10, ScoreCounter.score);
		var female = Play.Zombie(186, 50, Vector3.back, true);
		// The female takes two bullets and adds another head shot and 10 points, 20 in all.
		Play.Shoot(female);
		Assert.True(female);
		Play.Shoot(female);
		Assert.False(female);
		Assert.Equal(20, ScoreCounter.score);
		Assert.Equal(2, ScoreCounter.HeadShot);
	}

	[Fact]
	public void SlashKillsZombiesCloseByAndSpendsEnergy()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		var near = Play.Zombie(173, 4, Vector3.forward);
		var far = Play.Zombie(170, 30, Vector3.forward);
		// The zombie 4 away dies and the one 30 away survives, for 5 points.
		Play.Press("w");
		Assert.False(near);
		Assert.True(far);
		Assert.Equal(5, ScoreCounter.score);
		// An energy width of 45 here compares with 30 for an energy of 2 in the HUD test; after
		// three seconds it has grown back to 54.
		Assert.Equal(45, Play.Width("energy"), 0.5f);
		var effect = GameObject.Find("Bone_efekslash").renderer;
		Assert.True(effect.enabled);
		Play.Frames(0.5f);
		Assert.False(effect.enabled);
		Play.Frames(2.5f);
		Assert.Equal(54, Play.Width("energy"), 0.5f);
	}

	[Fact]
	public void SlashWithTooLittleEnergyDoesNothing()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		var near = Play.Zombie(173, 4, Vector3.forward);
		// Energy 1.1 is too little: nothing dies, none is spent and the slash effect stays hidden.
		ScoreCounter.Meele = 1.1f;
		Play.Press("w");
		Assert.True(near);
		Assert.Equal(1.1f, ScoreCounter.Meele, 0.01f);
		Assert.False(GameObject.Find("Bone_efekslash").renderer.enabled);
	}

	[Fact]
	public void FifthHeadShotBringsACrateThatFallsThenComesBack()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Play.Gun.ammo = 0;
		for (var i = 0; i < 5; i++)
			Play.Shoot(Play.Zombie(165 + 6 * i, 60, Vector3.forward));
		Assert.Equal(5, ScoreCounter.HeadShot);
		Play.Frames(1.1f);
		// A crate appears by 1.1 s, 20 to 25 up; it drops 20 over 4 s, and later moves back along
		// z at 5 a second.
		var crate = Assert.Single(Enemies, o => o.GetComponent<MovementBox>());
		var start = crate.transform.position;
		Assert.InRange(start.y, 20, 25);
		Play.Frames(4);
		Assert.Equal(start.y - 20, crate.transform.position.y, 0.5f);
		Play.Frames(1.5f);
		var z = crate.transform.position.z;
		Play.Frames(1);
		Assert.Equal(z - 5, crate.transform.position.z, 0.1f);
	}

	[Fact]
	public void ShotCratesGiveHealthUpToFiveAndPoints()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Play.Gun.ammo = 0;
		var bonus = GameObject.Find("Spawn").GetComponent<SpawningBonus>();
		ScoreCounter.Health = 2;
		// Instantiate returns a Transform, as the bonus prefabs are held as Transforms.
		var health = ((Transform)Object.Instantiate(bonus.prefab, new Vector3(170, 0, 40), Quaternion.identity)).gameObject;
		Play.Shoot(health);
		// Health goes from 2 to 5, and the HealthBonus text shows and rises 15 in a second.
		Assert.Equal(5, ScoreCounter.Health);
		var text = GameObject.Find("HealthBonus");
		Assert.True(text.renderer.enabled);
		var y = text.transform.localPosition.y;
		Play.Frames(1);
		Assert.Equal(y + 15, text.transform.localPosition.y, 0.5f);
		Play.Frames(3);
		// Four seconds after the hit the health crate is gone.
		Assert.False(health);
		var points = ((Transform)Object.Instantiate(bonus.prefab2, new Vector3(178, 0, 40), Quaternion.identity)).gameObject;
		Target(40);
		Play.Frames(0.1f);
		Play.Shoot(points);
		// Shooting the points crate adds 1000 and shows the Points text.
		Assert.Equal(1000, ScoreCounter.score);
		Assert.True(GameObject.Find("Points").renderer.enabled);
	}

	[Fact]
	public void LevelTwoFromFiveHundredSpawnsFasterBothKindsWalkingAtTwelve()
	{
		Play.Level();
		ScoreCounter.score = 500;
		Play.Frames(0.9f);
		var zombie = Enemies.First(o => o.GetComponent<Zombie>()).transform;
		var z = zombie.position.z;
		Play.Frames(0.5f);
		// At a score of 500 the first zombie is there by 0.9 s and walks 6 in half a second, 12 a
		// second.
		Assert.Equal(z - 6, zombie.position.z, 0.3f);
		var frames = 0;
		// Health is reset each frame so the game cannot end; the loop stops once a female zombie
		// exists, and must do so within 30 s.
		for (; frames < 30 * 60 && !Enemies.Any(o => o.GetComponent<DestroyZombieFemale>()); frames++)
		{
			ScoreCounter.Health = 5;
			Engine.Frame(new string[0]);
		}
		Assert.True(frames < 30 * 60);
	}

	[Fact]
	public void LevelOneHoldsBelowFiveHundred()
	{
		Play.Level();
		ScoreCounter.score = 499;
		Play.Frames(1.2f);
		// At 499 there is no enemy at 1.2 s, one by 1.7 s, and it walks 4.5 in half a second, 9 a
		// second.
		Assert.Empty(Enemies);
		Play.Frames(0.5f);
		var zombie = Enemies.First(o => o.GetComponent<Zombie>()).transform;
		var z = zombie.position.z;
		Play.Frames(0.5f);
		Assert.Equal(z - 4.5f, zombie.position.z, 0.3f);
	}

	[Fact]
	public void PauseStopsTimeAndItsMenuResumesRestartsOrQuits()
	{
		Play.Level();
		Play.Frames(2);
		Play.Press("q");
		// The pause menu's texts follow "Game Paused" in this order.
		Assert.Equal(new[] { "Game Paused", "Resume", "Restart Level", "Quit" }, Play.Texts.SkipWhile(t => t != "Game Paused"));
		var time = Time.time;
		Play.Frames(1);
		// Frames still run while paused, yet Time.time must not move; after q it advances again.
		Assert.Equal(time, Time.time);
		Play.Press("q");
		Assert.DoesNotContain("Game Paused", Play.Texts);
		Play.Frames(1);
		Assert.True(Time.time > time + 0.9f);
		Play.Press("q");
		Play.Click("Resume");
		Play.Frames(0.1f);
		Assert.DoesNotContain("Game Paused", Play.Texts);
		Assert.Equal(1, Time.timeScale);
		ScoreCounter.score = 30;
		var player = Play.Player;
		Play.Press("q");
		Play.Click("Restart Level");
		Play.Frames(0.1f);
		// Restart should bring a new Player object, a zero score and full time speed.
		Assert.NotSame(player, Play.Player);
		Assert.Equal(0, ScoreCounter.score);
		Assert.Equal(1, Time.timeScale);
		Play.Press("q");
		Play.Click("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void NoHealthEndsTheGameAndRestartLevelBeginsAgain()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Play.Gun.ammo = 0;
		ScoreCounter.Health = 1;
		ScoreCounter.score = 40;
		Play.Zombie(178, 10, Vector3.back);
		// One health point and a zombie 10 ahead at x 178: within 1.5 s the player dies, time runs
		// at a quarter speed and spawning stops.
		Play.Frames(1.5f);
		Assert.Equal(Color.gray, Play.Body);
		Assert.Equal("Die", Play.Animation);
		Assert.Equal(0.25f, Time.timeScale);
		Assert.False(Play.Spawning.enabled);
		Assert.Equal(new[] { "Game Over", "Restart Level", "Quit" }, Play.Texts.SkipWhile(t => t != "Game Over"));
		Play.Click("Restart Level");
		// After Restart Level the run starts over: score 0, health 5, normal time, white body, no
		// Game Over and zombies spawning.
		Play.Frames(1.6f);
		Assert.Equal(0, ScoreCounter.score);
		Assert.Equal(5, ScoreCounter.Health);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Color.white, Play.Body);
		Assert.DoesNotContain("Game Over", Play.Texts);
		Assert.Contains(Enemies, o => o.GetComponent<Zombie>());
		// Health 0 ends the game again; restarting from the pause menu is expected to clear Game
		// Over too.
		ScoreCounter.Health = 0;
		Play.Frames(0.1f);
		Play.Press("q");
		Play.Click("Restart Level");
		Play.Frames(0.1f);
		Assert.Equal(Color.white, Play.Body);
		Assert.DoesNotContain("Game Over", Play.Texts);
	}

	[Fact]
	public void HudShowsScoreHeadShotsHealthEnergyAndAmmo()
	{
		Play.Level();
		Play.Frames(0.1f);
		ScoreCounter.score = 30;
		ScoreCounter.HeadShot = 2;
		ScoreCounter.Health = 3;
		ScoreCounter.Meele = 2;
		Play.Gun.ammo = 7;
		Play.Frames(0.01f);
		Assert.Equal(new[] { "Ammo:", "7", "Score:", "30", "Head Shot:", "2" }, Play.Texts.Where(t => t != null));
		// Health 3 draws a width of 36 and energy 2 about 30.
		Assert.Equal(36, Play.Width("health"));
		Assert.Equal(30, Play.Width("energy"), 0.1f);
	}
}
