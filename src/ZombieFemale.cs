/*
 * An enemy variant that chases an Inspector-assigned target. It uses the same distance bands as
 * Zombie but with slower default speed and faster turning. Within 10 units, a melee hit kills it
 * for 5 points. Within 2 units it disables the player's RayCastHit and FiringBullet, slows itself,
 * and enables its own Damager.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ZombieFemale : MonoBehaviour
{
	public object distance;
	public float lookAtDistance = 30f;
	public Transform target;
	public float attackRange = 20f;
	public float moveSpeed = 7f;
	public float damping = 6f;
	public Vector3 speed;
	public float timing;
	private bool isItAttacking;

	public void Update()
	{
		distance = Vector3.Distance(target.position, transform.position);
		// Both objects are looked up by name on every frame rather than cached.
		Spawning Spawn = (Spawning)GameObject.Find("Spawn").GetComponent(typeof(Spawning));
		GameObject damaged = GameObject.Find("Player");
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distance, lookAtDistance)))
		{
			isItAttacking = true;
			ChangeDirection();
			transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
			lookAt();
		}

		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", distance, lookAtDistance)))
			transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distance, attackRange)))
			attack();
		// The kill needs all three conditions: within 10 units, ScoreCounter.Meele not below 0.1,
		// and the static MeeleAttack.hit flag set.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", distance, 10)) && !(ScoreCounter.Meele < 0.1f) && MeeleAttack.hit)
		{
			moveSpeed = 9f;
			// Clears the spawner flag that the 2-unit contact branch sets.
			Spawn.reset = false;
			ScoreCounter.score += 5;
			UnityEngine.Object.Destroy(gameObject);
		}

		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", distance, 2)))
		{
			((RayCastHit)damaged.GetComponent(typeof(RayCastHit))).enabled = false;
			((FiringBullet)damaged.GetComponent(typeof(FiringBullet))).enabled = false;
			// Once in contact it turns and moves slowly. Because both the chase block and attack()
			// translate, speed 2 still gives about 4 units per second.
			damping = 1;
			moveSpeed = 2f;
			Spawn.reset = true;
			// This sets MeeleAttack.gotdamage, whereas Zombie sets RayCastHit.gotdamage.
			MeeleAttack.gotdamage = true;
			((Damager)GetComponent(typeof(Damager))).enabled = true;
		}
	}

	public void lookAt()
	{
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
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
