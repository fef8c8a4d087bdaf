/*
 * Spawns enemies during play. Each frame Update refreshes the list of objects tagged "Enemy" and,
 * unless ScoreCounter.pause is set, runs Level1 below 500 points or Level2 from 500 points up.
 * Each level method adds frame time to timer while no spawn is pending. Once timer reaches
 * spawntimer it starts a coroutine that places one prefab at a random spawn point. The coroutine
 * holds the spawning flag for half a second, which stops the timer for that time.
 */
using System;
using UnityEngine;

[Serializable]
public class Spawning : MonoBehaviour
{
	public ScoreCounter Paused;
	/// <summary>
	/// Cleared in Awake. Zombie and ZombieFemale set it true when an enemy comes within 2 units,
	/// and ZombieFemale clears it when it is killed.
	/// </summary>
	public bool reset;
	public float timer;
	public float spawntimer = 0.15f;
	/// <summary>
	/// True from the start of a spawn coroutine until its half-second wait ends. While it is true
	/// the timer is frozen, so only one spawn is in progress at a time.
	/// </summary>
	public bool spawning;
	public Transform prefab;
	public Transform prefab2;
	public Transform spawn1;
	public Transform spawn2;
	public Transform spawn3;
	public Transform spawn4;
	public Transform spawn5;
	public Transform spawn6;
	/// <summary>
	/// Refreshed every frame in Update. Level1 only counts toward a spawn while this holds 15 or
	/// fewer enemies.
	/// </summary>
	public GameObject[] gos;
	public int AmountEnemy;

	public void Awake()
	{
		reset = false;
		Paused = (ScoreCounter)GetComponent(typeof(ScoreCounter));
	}

	public void Level1()
	{
		if (reset == true)
			spawntimer = 1.5f;
		else
			spawntimer = 1.5f;
		// With 16 or more tagged enemies, Level1's timer stops, so spawning waits until some are
		// destroyed.
		if (spawning == false && gos.Length <= 15)
			timer += Time.deltaTime;
		if (timer >= spawntimer)
			StartCoroutine(Spawn());
	}

	public System.Collections.IEnumerator Spawn()
	{
		spawning = true;
		// StartCoroutine runs everything up to the first yield at once, so timer is already zero
		// when the level method's check returns.
		timer = 0;
		// The int overload of Random.Range excludes its upper bound, so randomPick is 1 to 6.
		int randomPick = Mathf.Abs(UnityEngine.Random.Range(1, 7));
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
				location = spawn2;
				zombie = prefab;
			}
			else
			{
				if (randomPick == 3)
				{
					location = spawn3;
					zombie = prefab;
				}
				else
				{
					if (randomPick == 4)
					{
						location = spawn4;
						zombie = prefab;
					}
					else
					{
						if (randomPick == 5)
						{
							location = spawn5;
							zombie = prefab;
						}
						else
						{
							if (randomPick == 6)
							{
								location = spawn6;
								zombie = prefab;
							}
						}
					}
				}
			}
		}

		UnityEngine.Object.Instantiate(zombie, location.position, location.rotation);
		// The timer resumes only after this wait, so Level1 spawns about every 2 seconds (the 1.5
		// s interval plus 0.5 s).
		yield return new WaitForSeconds(0.5f);
		spawning = false;
	}

	public void Level2()
	{
		if (reset == true)
			spawntimer = 0.8f;
		else
			spawntimer = 0.8f;
		// There is no enemy cap here. With 0.8 s plus the 0.5 s wait, Level2 spawns about every
		// 1.3 seconds.
		if (spawning == false)
			timer += Time.deltaTime;
		if (timer >= spawntimer)
			StartCoroutine_Auto(SpawnLevel2());
	}

	public System.Collections.IEnumerator SpawnLevel2()
	{
		spawning = true;
		timer = 0;
		// The int Range gives 1 to 12. Odd picks use prefab and even picks use prefab2.
		int randomPick = Mathf.Abs(UnityEngine.Random.Range(1, 13));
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
							zombie = prefab;
						}
						else
						{
							if (randomPick == 6)
							{
								location = spawn3;
								zombie = prefab2;
							}
							else
							{
								if (randomPick == 7)
								{
									location = spawn4;
									zombie = prefab;
								}
								else
								{
									if (randomPick == 8)
									{
										location = spawn4;
										zombie = prefab2;
									}
									else
									{
										if (randomPick == 9)
										{
											location = spawn5;
											zombie = prefab;
										}
										else
										{
											if (randomPick == 10)
											{
												location = spawn5;
												zombie = prefab2;
											}
											else
											{
												if (randomPick == 11)
												{
													location = spawn6;
													zombie = prefab;
												}
												else
												{
													if (randomPick == 12)
													{
														location = spawn6;
														zombie = prefab2;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		UnityEngine.Object.Instantiate(zombie, location.position, location.rotation);
		yield return new WaitForSeconds(0.5f);
		spawning = false;
	}

	public void Update()
	{
		gos = GameObject.FindGameObjectsWithTag("Enemy");
		if (ScoreCounter.pause == false)
		{
			// Exactly one level runs per unpaused frame: a score of 499 uses Level1 and 500 uses
			// Level2.
			if (ScoreCounter.score < 500)
				Level1();
			if (ScoreCounter.score >= 500)
				Level2();
		}
	}
}
