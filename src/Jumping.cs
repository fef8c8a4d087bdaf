/*
 * Moves this object up and down under a parent that has a Zombie component. Each frame starts
 * up(), and also down() while belok is set. Flag flips delayed by 0.3 s switch the direction.
 */
using UnityEngine;
using System.Collections;

public class Jumping : MonoBehaviour {

	public bool belok;
	public float moveSpeed = 6;


	public void Update () {
		StartCoroutine(up());

		if(belok)
			StartCoroutine(down());
	}
	
	public IEnumerator down()
	{
		// Only this one frame's step runs before the yield. The parent's Zombie stays off until an
		// up() call finds belok false.
		transform.Translate(Vector3.down * moveSpeed * Time.deltaTime);
		transform.parent.gameObject.GetComponent<Zombie>().enabled = false;
		
		yield return new WaitForSeconds(0.3f);
		belok = false;
	}
	
	public IEnumerator up()
	{
		if(!belok)
		{
			transform.parent.gameObject.GetComponent<Zombie>().enabled = true;
			transform.Translate(-Vector3.down * moveSpeed * Time.deltaTime);
		}
		
		yield return new WaitForSeconds(0.3f);
		belok = true;
	}
}
