using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example does: a scene from the example's builders, frames of 1/60 s with keys.
static class Play
{
	public static void Level() => Scene(Scenes.Level);

	// Statics outlive scenes, as in the engine: each test starts as a fresh run of the game would.
	public static void Scene(Action build)
	{
		Time.time = 0;
		Time.timeScale = 1;
		ScoreCounter.pause = ScoreCounter.Over = RayCastHit.Die = RayCastHit.gotdamage = false;
		MeeleAttack.hit = MeeleAttack.gotdamage = Pause.pause = Engine.quit = false;
		Engine.scenes = new Action[] { Scenes.Level, Scenes.Conversation };
		Engine.Load(build);
	}

	public static void Frames(float seconds, params string[] keys)
	{
		for (var i = Math.Max(1, (int)Math.Round(seconds / Engine.step)); i > 0; i--)
			Engine.Frame(keys);
	}

	// Holds the keys for one frame and lets them go on the next, as the example does.
	public static void Press(params string[] keys)
	{
		Engine.Frame(keys);
		Engine.Frame(new string[0]);
	}

	public static void Click(string button) => Engine.Frame(new string[0], button);
	public static List<string> Texts => GUI.drawn.Select(d => d.text).ToList();
	public static float Width(string texture) => GUI.drawn.Last(d => d.texture?.name == texture).rect.width;
	public static GameObject Player => GameObject.Find("Player");
	public static Color Body => GameObject.Find("Granny_body").renderer.material.color;
	public static string Animation => GameObject.Find("Granny").GetComponent<Animation>().playing;
	public static RayCastHit Gun => Player.GetComponent<RayCastHit>();
	public static Spawning Spawning => GameObject.Find("Spawn").GetComponent<Spawning>();

	// A zombie of the scene's prefab, placed as a spawn point would place it.
	public static GameObject Zombie(float x, float z, Vector3 facing, bool female = false) =>
		((Transform)UnityEngine.Object.Instantiate(female ? Spawning.prefab2 : Spawning.prefab, new Vector3(x, 0, z), Quaternion.LookRotation(facing))).gameObject;

	// A bullet of the gun's prefab where the target stands, then the time its hit takes.
	public static void Shoot(GameObject target)
	{
		UnityEngine.Object.Instantiate(Gun.projectile, target.transform.position, Quaternion.identity);
		Frames(0.3f);
	}
}
