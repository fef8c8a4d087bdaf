/*
 * Moves down at moveSpeed for five seconds. Once the Start coroutine sets belok, it moves backward
 * instead.
 */
using UnityEngine;
using System.Collections;

public class MovementBox : MonoBehaviour {

		
	public bool belok;
	public float moveSpeed = 5;


	public IEnumerator Start () 
	{
		yield return new WaitForSeconds(5);
		belok = true;
	}
	
	public void Update () 
	{
		if(!belok)
		transform.Translate (Vector3.down * moveSpeed * Time.deltaTime);
		
		if(belok)
		transform.Translate (Vector3.back * moveSpeed * Time.deltaTime);
		
	}
}
