/*
 * Fires one prefab from five points in a fixed repeating order rather than at random. Update
 * advances timer twenty times faster than real time, so with spawntimer 1 a shot starts 0.05 s
 * after the previous wait ends.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawningBullet : MonoBehaviour
{
	public bool reset;
	public float timer;
	public float spawntimer = 1;
	public bool spawning;
	public Transform prefab;
	public Transform spawn1;
	public Transform spawn2;
	public Transform spawn3;
	public Transform spawn4;
	public Transform spawn5;
	public int choose = 1;

	public void Update()
	{
		if (spawning == false)
			timer += Time.deltaTime * 20;
		if (timer >= spawntimer)
			StartCoroutine_Auto(Spawn());
	}

	public System.Collections.IEnumerator Spawn()
	{
		spawning = true;
		timer = 0;
		// choose steps through 2 to 7 and then wraps to 1. This gives the point order spawn1,
		// spawn2, spawn3, spawn4, spawn5, spawn4, spawn2 before it repeats.
		choose++;
		if (choose >= 8)
			choose = 1;
		Transform location = null;
		Transform fireball = null;
		if (choose == 1)
		{
			location = spawn2;
			fireball = prefab;
		}
		else
		{
			if (choose == 2)
			{
				location = spawn1;
				fireball = prefab;
			}
			else
			{
				if (choose == 3)
				{
					location = spawn2;
					fireball = prefab;
				}
				else
				{
					if (choose == 4)
					{
						location = spawn3;
						fireball = prefab;
					}
					else
					{
						if (choose == 5)
						{
							location = spawn4;
							fireball = prefab;
						}
					}
				}
			}
		}

		// Values 6 and 7 fall through the first chain without assignment, so this second chain
		// supplies their location.
		if (choose == 6)
		{
			location = spawn5;
			fireball = prefab;
		}
		else
		{
			if (choose == 7)
			{
				location = spawn4;
				fireball = prefab;
			}
			else
			{
				if (choose == 8)
				{
					location = spawn3;
					fireball = prefab;
				}
			}
		}

		UnityEngine.Object.Instantiate(fireball, location.position, location.rotation);
		// The half-second wait plus the 0.05 s of timer gives about 0.55 s between shots.
		yield return new WaitForSeconds(0.5f);
		spawning = false;
	}
}
