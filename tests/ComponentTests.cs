/*
 * Checks single components on their own or added to the running level, driving each through Play's
 * frames and key presses and asserting on the positions, colours, GUI output and statics that
 * follow. Most tests build a tiny scene with Alone, which gives each component an object of its
 * own; the rest start the level, switch off spawning or the player's gun so that these don't
 * interfere, and then add the component to the player. Play.Scene clears the shared statics before
 * each scene is built, so a flag set by one test does not leak into the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Components that no scene names, each attached to an object as a scene would.
public class ComponentTests
{
	/// <summary>
	/// The object is named after the component type, which is how the tests find it again with
	/// GameObject.Find; the new() constraint lets AddComponent build T.
	/// </summary>
	static GameObject Alone<T>(Vector3 at = default) where T : Component, new()
	{
		var o = new GameObject(typeof(T).Name);
		o.transform.position = at;
		o.AddComponent<T>();
		return o;
	}

	[Fact]
	public void MoveleftrightMovesWithTheHorizontalKeys()
	{
		// One second holding left is 60 frames and should leave x at -15, 15 units a second;
		// holding both keys for a further second is expected to cancel out and leave x there.
		Play.Scene(() => Alone<Moveleftright>());
		Play.Frames(1, "left");
		Assert.Equal(-15, GameObject.Find("Moveleftright").transform.position.x, 0.01f);
		Play.Frames(1, "left", "right");
		Assert.Equal(-15, GameObject.Find("Moveleftright").transform.position.x, 0.01f);
	}

	[Fact]
	public void AnimationDieGraysThePlayerAndStopsHerGun()
	{
		Play.Level();
		Play.Frames(0.1f);
		Play.Player.AddComponent<AnimationDie>();
		Play.Frames(0.01f);
		Assert.False(Play.Gun.enabled);
		Assert.Equal(Color.gray, Play.Body);
		Assert.Equal("Die", Play.Animation);
	}

	[Fact]
	public void EnergyBarGrowsWhileZIsHeld()
	{
		// The bar is given a small texture before its first frame, and GUI.drawn is expected to
		// hold exactly that one entry each frame.
		Play.Scene(() => Alone<EnergyBar>().GetComponent<EnergyBar>().aTexture = new Texture2D(8, 8));
		Play.Frames(1, "z");
		// One second of z gives a width of 61; half a second without it brings the width down to
		// -3, a drop of 64.
		Assert.Equal(61, GUI.drawn.Single().rect.width);
		Play.Frames(0.5f);
		Assert.Equal(-3, GUI.drawn.Single().rect.width);
	}

	[Fact]
	public void FiringBulletShootsOnceEachTimeItIsEnabled()
	{
		Play.Level();
		// With spawning and the level's own gun switched off, the only projectile comes from the
		// added FiringBullet.
		Play.Spawning.enabled = false;
		Play.Gun.enabled = false;
		var gun = Play.Player.AddComponent<FiringBullet>();
		gun.projectile = Play.Gun.projectile;
		Play.Frames(0.5f);
		var bullet = Assert.Single(GameObject.FindGameObjectsWithTag("Projectile"));
		Assert.Equal(50, bullet.GetComponent<Rigidbody>().velocity.z);
		Assert.Equal("Shoot", Play.Animation);
		// Enabling the component again should fire one more bullet on the next frame, making two
		// in the scene.
		gun.enabled = true;
		Play.Frames(0.01f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Projectile").Length);
	}

	[Fact]
	public void MeeleAttackSlashesOnWAfterTwoSecondsAndFlashesWhenHurt()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		Play.Frames(0.1f);
		Play.Gun.enabled = false;
		// The component is added 0.1 s into the level, so the w press after one more second falls
		// short of its two-second wait and leaves the animation idle.
		Play.Player.AddComponent<MeeleAttack>();
		Play.Frames(1);
		Play.Press("w");
		Assert.Equal("idle", Play.Animation);
		Play.Frames(1.2f);
		// About 2.2 s after it was added, a slash should play, take 1 from the static energy and
		// show the slash effect.
		var energy = ScoreCounter.Meele;
		Play.Press("w");
		Assert.Equal("Meele", Play.Animation);
		Assert.Equal(energy - 1, ScoreCounter.Meele, 0.01f);
		Assert.True(GameObject.Find("Bone_efekslash").renderer.enabled);
		Play.Frames(0.4f);
		Assert.True(Play.Gun.enabled);
		// Setting the static damage flag by hand should show Hurt, turn the body red and, 0.4 s
		// later, back to white.
		MeeleAttack.gotdamage = true;
		Play.Frames(0.01f);
		Assert.Equal("Hurt", Play.Animation);
		Assert.Equal(Color.red, Play.Body);
		Play.Frames(0.4f);
		Assert.Equal(Color.white, Play.Body);
		// The last press comes well after the earlier slash, and only the static hit flag is
		// checked.
		Play.Frames(1.6f);
		Play.Press("w");
		Assert.True(MeeleAttack.hit);
	}

	[Fact]
	public void ZombieFemaleChasesSwitchesOffTheGunsAndDiesToASlash()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		// No ammo, so the level's gun cannot kill her; the added FiringBullet is there so her
		// effect on both guns can be seen.
		Play.Gun.ammo = 0;
		Play.Player.AddComponent<FiringBullet>().projectile = Play.Gun.projectile;
		var female = Alone<ZombieFemale>(new Vector3(170, 0, 25));
		female.AddComponent<Damager>().enabled = false;
		female.GetComponent<ZombieFemale>().target = Play.Player.transform;
		// Starting 25 ahead of the origin, after four seconds she is expected to have turned off
		// both guns and cost one of the five health points.
		Play.Frames(4);
		Assert.False(Play.Gun.enabled);
		Assert.False(Play.Player.GetComponent<FiringBullet>().enabled);
		Assert.Equal(4, ScoreCounter.Health);
		// Raising the slash flag by hand should destroy her within one frame and add 5 to the
		// score.
		MeeleAttack.hit = true;
		Play.Frames(0.01f);
		Assert.False(female);
		Assert.Equal(5, ScoreCounter.score);
	}

	[Fact]
	public void JumpingRisesThenSinksWithItsZombieStopped()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		var zombie = Play.Zombie(165, 60, Vector3.forward);
		var jumper = Alone<Jumping>();
		// The jumper is hung under a level zombie at its origin so its own localPosition shows the
		// jump height.
		jumper.transform.parent = zombie.transform;
		jumper.transform.localPosition = default;
		// After 0.25 s it should be near 1.5 up with the zombie still moving; 0.2 s later it is
		// lower and the zombie is switched off.
		Play.Frames(0.25f);
		Assert.Equal(1.5f, jumper.transform.localPosition.y, 0.1f);
		Assert.True(zombie.GetComponent<Zombie>().enabled);
		Play.Frames(0.2f);
		Assert.True(jumper.transform.localPosition.y < 1.5f);
		Assert.False(zombie.GetComponent<Zombie>().enabled);
	}

	[Fact]
	public void CameraShakeJittersAroundWhereItStarted()
	{
		Play.Scene(() => Alone<CameraShake>(new Vector3(1, 2, 3)));
		var shaken = GameObject.Find("CameraShake").transform;
		var moved = 0;
		// Frames are driven by hand so the distance from the start, at most 0.3, can be checked on
		// all 120 frames; x must differ from 1 on more than 100 of them.
		for (var frame = 0; frame < 120; frame++)
		{
			Engine.Frame(new string[0]);
			Assert.True(Vector3.Distance(new Vector3(1, 2, 3), shaken.position) <= 0.3f);
			moved += shaken.position.x != 1 ? 1 : 0;
		}
		Assert.True(moved > 100);
	}

	[Fact]
	public void BoSpinsOnTUntilItSwitchesOffAtAThirdOfASecond()
	{
		Play.Scene(() => Alone<bo>());
		var spinner = GameObject.Find("bo").transform;
		Play.Press("t");
		Play.Frames(0.1f);
		// Six frames at 8 degrees each, turning backwards from 0, wrap round to 360 - 48 = 312.
		Assert.Equal(360 - 6 * 8, spinner.eulerAngles.y, 0.01f);
		Play.Frames(0.5f);
		var y = spinner.eulerAngles.y;
		// After the component has stopped, a second t press is expected to leave the angle where
		// it was.
		Play.Press("t");
		Play.Frames(0.5f);
		Assert.Equal(y, spinner.eulerAngles.y);
	}

	[Fact]
	public void BnWalksGreenFarAwayAndTurnsRedInRange()
	{
		Play.Scene(() =>
		{
			// A bare object 400 ahead serves as bn's target, named "Renderer" by Alone.
			Alone<Renderer>(new Vector3(0, 0, 400));
			Alone<bn>().AddComponent<Renderer>();
		});
		var walker = GameObject.Find("bn").GetComponent<bn>();
		walker.target = GameObject.Find("Renderer").transform;
		Play.Frames(1);
		Assert.Equal(Color.green, walker.renderer.material.color);
		// At 400 away it walks at 5 a second and is green; with the target moved to 100 it turns
		// red and keeps walking, reaching 10 after a second more.
		Assert.Equal(5, walker.transform.position.z, 0.1f);
		walker.target.position = new Vector3(0, 0, 100);
		Play.Frames(1);
		Assert.Equal(Color.red, walker.renderer.material.color);
		Assert.Equal(10, walker.transform.position.z, 0.1f);
	}

	[Fact]
	public void SpriteMeshMakesAUnitQuad()
	{
		Play.Scene(() => Alone<MeshFilter>().AddComponent<SpriteMesh>());
		var mesh = GameObject.Find("MeshFilter").GetComponent<MeshFilter>().mesh;
		// Corners run bottom-left, bottom-right, top-left, top-right, so triangles 0,2,3 and 0,3,1
		// cover the quad with those two halves.
		Assert.Equal(new[] { -0.5f, 0.5f, -0.5f, 0.5f }, mesh.vertices.Select(v => v.x));
		Assert.Equal(new[] { -0.5f, -0.5f, 0.5f, 0.5f }, mesh.vertices.Select(v => v.y));
		Assert.Equal(new[] { 0, 2, 3, 0, 3, 1 }, mesh.triangles);
		Assert.Equal(4, mesh.uv.Length);
	}

	[Fact]
	public void PauseAloneTogglesTimeAndItsMenuOnQ()
	{
		Play.Scene(() =>
		{
			var paused = Alone<Pause>();
			// The menu starts disabled; Pause is expected to enable it on q, draw "Game Paused"
			// and stop time, then undo all of it on the second q.
			paused.AddComponent<PauseMenu>().enabled = false;
			paused.GetComponent<PauseMenu>().logoTexture = new Texture2D(8, 8);
		});
		Play.Press("q");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Game Paused", Play.Texts);
		Play.Press("q");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void MeeleAttack1DoesNothing()
	{
		Play.Scene(() => Alone<MeeleAttack1>(new Vector3(1, 2, 3)));
		// A second of w is expected to move nothing and draw nothing.
		Play.Frames(1, "w");
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("MeeleAttack1").transform.position);
		Assert.Empty(GUI.drawn);
	}
}
