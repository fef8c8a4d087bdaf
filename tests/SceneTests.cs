/*
 * Runs the level's scenery, the conversation scene and the 3D GUI placement, checking what each
 * leaves in the scene or in GUI.drawn frame by frame. The scenery test drives 26 seconds of frames
 * by hand and gathers fireballs, lamp states and the first building as they appear, with a timed
 * check at one second. The other two build their scenes through Play.Scene and read GUI.drawn or
 * transforms afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Scenery of the level, the conversation scene and the 3D GUI.
public class SceneTests
{
	[Fact]
	public void SceneryScrollsFlickersFliesAndGoes()
	{
		Play.Level();
		Play.Spawning.enabled = false;
		var fireballs = new List<GameObject>();
		var order = new List<double>();
		var lamps = new HashSet<bool>();
		GameObject building = null;
		var buildingGone = 0f;
		for (var frame = 1; frame <= 26 * 60; frame++)
		{
			Engine.Frame(new string[0]);
			var scenery = GameObject.FindGameObjectsWithTag("Untagged");
			// Fireballs are listed in the order they first appear, each with its x at that moment.
			foreach (var fireball in scenery.Where(o => o.name == "Fireball").Except(fireballs).ToList())
			{
				fireballs.Add(fireball);
				order.Add(System.Math.Round(fireball.transform.position.x));
			}
			lamps.UnionWith(scenery.Where(o => o.name == "Lamp").Select(o => o.GetComponent<Light>().enabled));
			// The first building seen is kept for the rest of the run.
			building ??= scenery.FirstOrDefault(o => o.name == "Building" || o.name == "Building 2" || o.name == "Building 3");
			if (frame == 60)
			{
				// At frame 60 the building is expected at 80 - 5 * 0.8 = 76 on z.
				Assert.Equal(80 - 5 * (1 - 0.2f), building.transform.position.z, 0.2f);
				Assert.NotEqual(0, fireballs[0].transform.eulerAngles.z);
				Assert.NotEqual(170, fireballs[0].transform.position.x);
			}
			// The time in seconds at which the kept building is destroyed, expected between 15 and
			// 24.
			if (buildingGone == 0 && building != null && !building)
				buildingGone = frame / 60f;
		}
		// The first eight fireballs come in at x 170, 174, 178, 182, 186, 182, 174, 170.
		Assert.Equal(new double[] { 170, 174, 178, 182, 186, 182, 174, 170 }, order.Take(8));
		// Lamps are seen both on and off during the run.
		Assert.Equal(new[] { true, false }, lamps.OrderBy(on => !on));
		Assert.InRange(buildingGone, 15, 24);
		Assert.False(fireballs[0]);
		Assert.Equal(Time.time * 0.5f, GameObject.Find("Road").renderer.material.mainTextureOffset.y, 0.01f);
		Play.Frames(0.5f, "left");
		var camera = GameObject.Find("Main Camera").transform.position;
		// The camera sits 3 above and 5 behind the player.
		Assert.True(Vector3.Distance(Play.Player.transform.position + new Vector3(0, 3, -5), camera) < 0.01f);
		var wrapping = (Transform)Object.Instantiate(GameObject.Find("Building spawner").GetComponent<SpawningBuilding>().prefab, new Vector3(208, 0, -121), Quaternion.identity);
		Play.Frames(0.01f);
		// A building placed at z -121 is expected at z 80 after one frame.
		Assert.Equal(80, wrapping.position.z);
	}

	/// <summary>
	/// The conversation line is the only box drawn, and the portrait the only drawing with a
	/// texture.
	/// </summary>
	static string Line => GUI.drawn.Single(d => d.kind == "box").text;
	static string Portrait => GUI.drawn.Single(d => d.texture != null).texture.name;

	[Fact]
	public void SpaceStepsThroughTheConversationAndTheTextTypesItself()
	{
		Play.Scene(Scenes.Conversation);
		var text = GameObject.Find("Text").GetComponent<GUIText>();
		Play.Frames(0.01f);
		// One frame in, the text holds one letter; after 3 s more it reads "Once upon a time".
		Assert.Equal("O", text.text);
		Play.Frames(0.4f);
		Assert.StartsWith("  Snake:", Line);
		Assert.Equal("char1", Portrait);
		Assert.Contains("Press 'spacebar' to continue", Play.Texts);
		// The prompt is shown at 0.41 s and hidden again by 0.91 s.
		Play.Frames(0.5f);
		Assert.DoesNotContain("Press 'spacebar' to continue", Play.Texts);
		foreach (var (name, portrait) in new[] { ("Rachel", "char2"), ("Brook", "char1"), ("Unknown", "char2"), ("Deepthroat", "char1") })
		{
			// Each space moves to the next speaker, with portraits alternating between two.
			Play.Press("space");
			Assert.StartsWith("  " + name + ":", Line);
			Assert.Equal(portrait, Portrait);
		}
		Play.Press("space");
		Assert.Empty(GUI.drawn);
		Play.Frames(3);
		Assert.Equal("Once upon a time", text.text);
	}

	[Fact]
	public void Scale3DGUIElementsPlacesItsChildrenAndMoveToMapsPixels()
	{
		Play.Scene(() =>
		{
			new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			var root = new GameObject("GUI");
			root.AddComponent<Scale3DGUIElements>();
			var child = new GameObject("Button");
			child.transform.parent = root.transform;
			child.AddComponent<GUIReposition>().normalizedPosition = new Vector2(0.5f, 0.5f);
		});
		Play.Frames(0.01f);
		var gui = GameObject.Find("GUI").GetComponent<Scale3DGUIElements>();
		var button = gui.transform.Find("Button");
		// The GUI root is expected 15 from the origin, to the left and above it.
		Assert.Equal(15, gui.transform.position.magnitude, 0.001f);
		Assert.True(gui.transform.position.x < 0 && gui.transform.position.y > 0);
		Assert.Equal(800f / 1024, button.localScale.x, 0.001f);
		// A normalized position of (0.5, 0.5) maps to half the width across and half the height
		// down, as y is negative downward.
		Assert.Equal(gui.width / 2, button.localPosition.x, 0.001f);
		Assert.Equal(-gui.height / 2, button.localPosition.y, 0.001f);
		// A pixel at the full screen width and height maps to the full width across and 0 down, so
		// pixel y counts from the bottom.
		button.GetComponent<GUIReposition>().moveTo(new Vector2(Screen.width, Screen.height));
		Assert.Equal(gui.width, button.localPosition.x, 0.001f);
		Assert.Equal(0, button.localPosition.y, 0.001f);
	}
}
