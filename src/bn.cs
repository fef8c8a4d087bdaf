/*
 * Moves an object forward and colours it by distance to target. Beyond lookAtDistance it turns
 * green, and inside attackRange attack() turns it red. Once isItAttacking is set, the check at the
 * end of Update keeps it red on every later frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class bn : MonoBehaviour
{
	public object distance;
	public Transform target;
	public float lookAtDistance = 300f;
	public float attackRange = 200f;
	public float moveSpeed = 5f;
	public float damping = 6f;
	public Vector3 speed;
	public float timing;
	private bool isItAttacking;

	public void Update()
	{
		distance = Vector3.Distance(target.position, transform.position);
		// Between 200 and 300 units neither branch runs, so the object neither moves nor changes
		// colour.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", distance, lookAtDistance)))
		{
			renderer.material.color = Color.green;
			transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
		}

		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distance, attackRange)))
			attack();
		// This runs after the green branch, so red always wins once the object has attacked.
		if (isItAttacking)
			renderer.material.color = Color.red;
	}

	public void lookAt()
	{
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*damping);
	}

	public void attack()
	{
		isItAttacking = true;
		renderer.material.color = Color.red;
		transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
	}
}
