// The host's part of the engine: the scenes that the engine's scene files would hold, built in code
// with only the objects, names, tags and components that src/ looks up. Art is a blank placeholder.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A 64 by 64 texture that carries only a name; for a drawn texture the host prints this name
	/// with the drawn width, such as "health 64".
	/// </summary>
	static Texture2D Blank(string name) => new Texture2D(64, 64) { name = name };

	/// <summary>
	/// The parent is set before localPosition, so at is measured from the parent. A collider is
	/// added only when radius is above zero, so objects made without one never take part in
	/// Physics.Step or Raycast.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", float radius = 0, Transform parent = null, Vector3 at = default)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.localPosition = at;
		if (radius > 0)
			o.AddComponent<Collider>().radius = radius;
		return o;
	}

	/// <summary>
	/// Disables the behaviour and hands it back, so the call can wrap AddComponent. Running skips
	/// disabled behaviours, so they get no Start, Update or OnGUI until something enables them.
	/// </summary>
	static T Off<T>(T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	static GameObject Zombie<T>(string name) where T : Component, new()
	{
		var zombie = Make(name, "Enemy", 1);
		zombie.AddComponent<Zombie>();
		zombie.AddComponent<T>();
		Off(zombie.AddComponent<Damager>());
		// The head sits 0.5 above the body with radius 1.5, larger than the body's 1, and is
		// tagged Enemy as well.
		Make("Head", "Enemy", 1.5f, zombie.transform, new Vector3(0, 0.5f, 0)).AddComponent<DestroyHead>();
		// Prefab also takes the Head child out of the scene, so this template never wakes or runs.
		// Only the copies made by Instantiate get Awake, which Copy sends.
		return Engine.Prefab(zombie);
	}

	static GameObject Crate<TCrate, TText>(string name, string text) where TCrate : Component, new() where TText : Behaviour, new()
	{
		var crate = Make(name, "Enemy", 1.5f);
		crate.AddComponent<TCrate>();
		crate.AddComponent<MovementBox>();
		Make("bonuscase", parent: crate.transform).AddComponent<Renderer>();
		// The label child is named by the text argument, for example "HealthBonus", and starts
		// with its renderer hidden and its TText disabled.
		var label = Make(text, parent: crate.transform);
		label.AddComponent<Renderer>().enabled = false;
		Off(label.AddComponent<TText>());
		return Engine.Prefab(crate);
	}

	static Transform Scenery<T>(string name, float radius) where T : Component, new()
	{
		var o = Make(name, "Untagged", radius);
		o.AddComponent<T>();
		o.AddComponent<Destroy>();
		return Engine.Prefab(o).transform;
	}

	/// <summary>
	/// For example, Point(165, 0, 60, true) points along (13, 0, -60), toward the player's start at
	/// x 178. LookRotation gives it a yaw of atan2(13, -60), about 167.8 degrees, and a pitch of 0.
	/// </summary>
	static Transform Point(float x, float y, float z, bool facePlayer = false)
	{
		var point = Make("spawn", at: new Vector3(x, y, z)).transform;
		if (facePlayer)
			point.rotation = Quaternion.LookRotation(new Vector3(178, 0, 0) - point.position);
		return point;
	}

	// Scene 0: the level.
	public static void Level()
	{
		// One skin is shared by the gun, the score, the pause menu and the game-over screen.
		var skin = new GUISkin();
		var sparks = Make("Sparks");
		sparks.AddComponent<ParticleEmitter>();
		sparks.AddComponent<Destroy>();
		// On the "Ignore Raycast" layer, so the gun's ray sees past its own bullets.
		var bullet = Make("Bullet", "Projectile", 0.2f);
		bullet.layer = 2;
		var body = bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<DestroyBullet>().emit = Engine.Prefab(sparks);
		Engine.Prefab(bullet);

		// The host finds the body by the path "Granny/Granny_body", so these names must stay as
		// they are.
		var player = Make("Player", "Player", 1, at: new Vector3(178, 0, 0));
		var granny = Make("Granny", parent: player.transform);
		granny.AddComponent<Animation>();
		Make("Granny_body", parent: granny.transform).AddComponent<Renderer>();
		Make("Efek_slash", parent: granny.transform).AddComponent<Animation>();
		var slash = Make("Bone_efekslash", parent: granny.transform);
		slash.AddComponent<Renderer>().enabled = false;
		Off(slash.AddComponent<EfekEnabler>());
		Make("Sparks_Meele", parent: player.transform).AddComponent<ParticleEmitter>();
		var gun = player.AddComponent<RayCastHit>();
		gun.guiSkin = skin;
		gun.projectile = body;

		var camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>().whoToLookAt = player.transform;

		var spawn = Make("Spawn");
		var spawning = spawn.AddComponent<Spawning>();
		spawning.prefab = Zombie<DestroyZombie>("Zombie").transform;
		spawning.prefab2 = Zombie<DestroyZombieFemale>("Female zombie").transform;
		// Six points, 5.4 apart from x 165 to x 192 at z 60, each turned toward the player's
		// start.
		spawning.spawn1 = Point(165, 0, 60, true);
		spawning.spawn2 = Point(170.4f, 0, 60, true);
		spawning.spawn3 = Point(175.8f, 0, 60, true);
		spawning.spawn4 = Point(181.2f, 0, 60, true);
		spawning.spawn5 = Point(186.6f, 0, 60, true);
		spawning.spawn6 = Point(192, 0, 60, true);
		var score = spawn.AddComponent<ScoreCounter>();
		score.guiSkin = skin;
		score.HealthTexture = Blank("health");
		score.HealthTexture2 = Blank("bar");
		score.MeeleTexture = Blank("energy");
		// These disabled behaviours live on the Spawn object inside the scene, so Load still sends
		// them Awake, but they do not start until enabled.
		var bonus = Off(spawn.AddComponent<SpawningBonus>());
		bonus.prefab = Crate<DestroyBonus, GetBonus>("Health crate", "HealthBonus").transform;
		bonus.prefab2 = Crate<DestroyBonusB, GetBonusB>("Points crate", "Points").transform;
		bonus.spawn1 = Point(170, 25, 60);
		bonus.spawn2 = Point(178, 25, 60);
		bonus.spawn3 = Point(186, 25, 60);
		var pause = Off(spawn.AddComponent<PauseMenu>());
		pause.newSkin = skin;
		pause.logoTexture = Blank("logo");
		var over = Off(spawn.AddComponent<GameOver>());
		over.newSkin = skin;
		over.logoTexture = Blank("logo");

		var road = Make("Road", at: new Vector3(178, -1, 30));
		road.AddComponent<Renderer>();
		road.AddComponent<AnimatedTexture>();

		var buildings = Make("Building spawner").AddComponent<SpawningBuilding>();
		buildings.prefab = Scenery<BuildingMove>("Building", 5);
		buildings.prefab2 = Scenery<BuildingMove>("Building 2", 5);
		buildings.prefab3 = Scenery<BuildingMove>("Building 3", 5);
		buildings.spawn1 = Point(208, 0, 80);

		var lamps = Make("Lamp spawner").AddComponent<SpawningLamp>();
		lamps.prefab = Scenery<BuildingMove>("Lamp", 0.5f);
		// These components are added to the template after Prefab. Clone copies every component,
		// so each lamp copy carries them.
		lamps.prefab.gameObject.AddComponent<Light>();
		lamps.prefab.gameObject.AddComponent<Lightning>();
		lamps.spawn1 = Point(162, 0, 80);
		lamps.spawn2 = Point(194, 0, 80);

		var fireballs = Make("Fireball spawner").AddComponent<SpawningBullet>();
		fireballs.prefab = Scenery<BuildingMoveLeft>("Fireball", 0.5f);
		fireballs.prefab.gameObject.AddComponent<Spinning>();
		fireballs.spawn1 = Point(170, 20, 70);
		fireballs.spawn2 = Point(174, 20, 70);
		fireballs.spawn3 = Point(178, 20, 70);
		fireballs.spawn4 = Point(182, 20, 70);
		fireballs.spawn5 = Point(186, 20, 70);

		// With radius 45 at z -60, the sphere reaches from z -105 to z -15.
		Make("Limit", "Limit", 45, at: new Vector3(178, 0, -60));
	}

	// The conversation scene.
	public static void Conversation()
	{
		var talk = Make("Conversation").AddComponent<Converstaion>();
		talk.char1 = Blank("char1");
		talk.char2 = Blank("char2");
		talk.newSkin = new GUISkin();
		talk.logoTexture = Blank("logo");
		var text = Make("Text");
		// The host reads and prints the GUIText of the object named "Text".
		text.AddComponent<GUIText>().text = "Once upon a time";
		text.AddComponent<AutoType>();
	}
}
