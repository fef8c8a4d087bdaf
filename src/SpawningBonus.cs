/*
 * Spawns a bonus prefab at one of three points. Update adds frame time while no spawn is pending
 * and starts Spawn once timer reaches spawntimer. Spawn places a random prefab, zeroes
 * ScoreCounter.bonusgetter, and holds spawning for one second.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawningBonus : MonoBehaviour
{
	public float timer;
	public float spawntimer = 1;
	public bool spawning;
	public Transform prefab;
	public Transform prefab2;
	public Transform spawn1;
	public Transform spawn2;
	public Transform spawn3;

	public void Update()
	{
		if (spawning == false)
			timer += Time.deltaTime;
		if (timer >= spawntimer)
			StartCoroutine_Auto(Spawn());
		// Turns this component off after its Update, so Update stops being called until something
		// enables it again.
		enabled = false;
	}

	public System.Collections.IEnumerator Spawn()
	{
		spawning = true;
		timer = 0;
		// Picks 1 to 4 split spawn1 and spawn2 between the two prefabs, and pick 5 puts prefab2 at
		// spawn3.
		int randomPick = Mathf.Abs(UnityEngine.Random.Range(1, 6));
		Transform location = null;
		Transform zombie = null;
		if (randomPick == 1)
		{
			location = spawn1;
			zombie = prefab;
		}
		else
		{
			if (randomPick == 2)
			{
				location = spawn1;
				zombie = prefab2;
			}
			else
			{
				if (randomPick == 3)
				{
					location = spawn2;
					zombie = prefab;
				}
				else
				{
					if (randomPick == 4)
					{
						location = spawn2;
						zombie = prefab2;
					}
					else
					{
						if (randomPick == 5)
						{
							location = spawn3;
							zombie = prefab2;
						}
						else
						{
							if (randomPick == 6)
							{
								location = spawn3;
								zombie = prefab2;
							}
						}
					}
				}
			}
		}

		UnityEngine.Object.Instantiate(zombie, location.position, location.rotation);
		// Resets the shared static bonus counter in ScoreCounter right after each spawn.
		ScoreCounter.bonusgetter = 0;
		yield return new WaitForSeconds(1);
		spawning = false;
	}
}
