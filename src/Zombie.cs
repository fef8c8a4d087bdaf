/*
 * Moves an enemy toward the player and handles contact. Awake caches components from the objects
 * named "Spawn" and "Player", so both must exist when the enemy appears. While unpaused, Update
 * sets speed from the score and walks forward, turning toward the player within lookAtDistance.
 * Within 7 units while input.MeeleReady is false, it gives 5 points and destroys itself. Within 2
 * units it flags damage and enables Damager.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Zombie : MonoBehaviour
{
	public object distance;
	public float lookAtDistance = 30f;
	public float attackRange = 20f;
	public float moveSpeed;
	public float damping = 2.5f;
	public Vector3 speed;
	public float timing;
	public ScoreCounter Meele;
	public Spawning Spawn;
	public RayCastHit input;
	public Transform Firing;
	private bool isItAttacking;

	public void Awake()
	{
		Meele = (ScoreCounter)GameObject.Find("Spawn").GetComponent(typeof(ScoreCounter));
		Spawn = (Spawning)GameObject.Find("Spawn").GetComponent(typeof(Spawning));
		input = (RayCastHit)GameObject.Find("Player").GetComponent(typeof(RayCastHit));
		Firing = GameObject.Find("Player").transform;
	}

	public void Update()
	{
		// distance is stored as object, so each comparison below goes through Boo RuntimeServices
		// operators instead of plain float tests.
		distance = Vector3.Distance(Firing.position, transform.position);
		if (ScoreCounter.pause == false)
		{
			// The speed changes at the same 500-point mark where Spawning switches levels.
			if (ScoreCounter.score <= 499)
				moveSpeed = 9f;
			else
			{
				if (ScoreCounter.score >= 500)
					moveSpeed = 12f;
			}

			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distance, lookAtDistance)))
			{
				isItAttacking = true;
				ChangeDirection();
				// Inside attackRange, attack() moves the enemy forward again. At 15 units and
				// speed 9, it covers about 18 units per second.
				transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
				lookAt();
			}

			// Beyond 30 units it walks straight along its current facing without turning, and at
			// exactly 30 neither branch runs.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", distance, lookAtDistance)))
				transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distance, attackRange)))
				attack();
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", distance, 7)) && input.MeeleReady == false)
			{
				ScoreCounter.score += 5;
				UnityEngine.Object.Destroy(gameObject);
			}

			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", distance, 2)))
			{
				Spawn.reset = true;
				RayCastHit.gotdamage = true;
				((Damager)GetComponent(typeof(Damager))).enabled = true;
			}
		}
	}

	public void lookAt()
	{
		Quaternion rotation = Quaternion.LookRotation(Firing.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*damping);
	}

	public void attack()
	{
		isItAttacking = true;
		transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
	}

	public void ChangeDirection()
	{
		speed = new Vector3(UnityEngine.Random.Range(-1, 5), 0, UnityEngine.Random.Range(-1, 5));
	}
}
