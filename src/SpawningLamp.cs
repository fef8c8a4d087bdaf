/*
 * Spawns a lamp prefab at one of two points. Update adds frame time while no spawn is pending and
 * starts Spawn at 3.2 s. Spawn's 0.5 s wait makes lamps appear about every 3.7 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawningLamp : MonoBehaviour
{
	public bool reset;
	public float timer;
	public float spawntimer = 3.2f;
	public bool spawning;
	public Transform prefab;
	public Transform spawn1;
	public Transform spawn2;

	public void Awake()
	{
		reset = false;
	}

	public void Update()
	{
		if (spawning == false)
			timer += Time.deltaTime;
		if (timer >= spawntimer)
			StartCoroutine_Auto(Spawn());
	}

	public System.Collections.IEnumerator Spawn()
	{
		spawning = true;
		timer = 0;
		// Range(1, 3) yields 1 or 2 with equal chance.
		int randomPick = Mathf.Abs(UnityEngine.Random.Range(1, 3));
		Transform location = null;
		Transform lamp = null;
		if (randomPick == 1)
		{
			location = spawn1;
			lamp = prefab;
		}
		else
		{
			if (randomPick == 2)
			{
				location = spawn2;
				lamp = prefab;
			}
			else
			{
				if (randomPick == 3)
				{
					location = spawn2;
					lamp = prefab;
				}
			}
		}

		UnityEngine.Object.Instantiate(lamp, location.position, location.rotation);
		yield return new WaitForSeconds(0.5f);
		spawning = false;
	}
}
