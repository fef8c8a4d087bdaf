/*
 * Spawns buildings at one point. Update adds frame time while no spawn is pending and starts Spawn
 * when timer reaches waktu. Spawn then picks one of three prefabs and sets the next interval from
 * that pick.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawningBuilding : MonoBehaviour
{
	public float timer;
	public bool spawning;
	public Transform prefab;
	public Transform prefab2;
	public Transform prefab3;
	public Transform spawn1;
	/// <summary>
	/// The first spawn comes after 0.2 s. Each spawn then replaces this with 6 or 5.5 seconds.
	/// </summary>
	public float waktu = 0.2f;

	public void Update()
	{
		if (spawning == false)
			timer += Time.deltaTime;
		if (timer >= waktu)
			StartCoroutine_Auto(Spawn());
	}

	public System.Collections.IEnumerator Spawn()
	{
		spawning = true;
		timer = 0;
		// Range(1, 4) yields 1 to 3. Picks 1 and 2 wait 6 s, and pick 3 uses prefab3 and waits 5.5
		// s.
		int randomPick = Mathf.Abs(UnityEngine.Random.Range(1, 4));
		Transform gedung = null;
		if (randomPick == 1)
		{
			gedung = prefab;
			waktu = 6;
		}

		if (randomPick == 2)
		{
			gedung = prefab2;
			waktu = 6;
		}

		if (randomPick == 3)
		{
			gedung = prefab3;
			waktu = 5.5f;
		}

		if (randomPick == 4)
		{
			gedung = prefab2;
			waktu = 6;
		}

		UnityEngine.Object.Instantiate(gedung, spawn1.position, spawn1.rotation);
		yield return new WaitForSeconds(0.5f);
		spawning = false;
	}
}
