using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelStartSpawnsZombiesAtTheSpawnPointsAndDrawsTheHud()
	{
		Play.Level();
		Play.Frames(1);
		Assert.Equal(new[] { "Ammo:", "15", "Score:", "0", "Head Shot:", "0" }, Play.Texts.Where(t => t != null));
		Assert.Equal(60, Play.Width("health"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Play.Frames(0.6f);
		var zombie = Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"), o => o.GetComponent<Zombie>());
		var points = new[] { Play.Spawning.spawn1, Play.Spawning.spawn2, Play.Spawning.spawn3, Play.Spawning.spawn4, Play.Spawning.spawn5 };
		Assert.Contains(points, p => Vector3.Distance(p.position, zombie.transform.position) < 1.5f);
	}
}
