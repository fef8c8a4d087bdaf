using UnityEngine;
using System.Collections;

public class MovementBox : MonoBehaviour {

		
	public bool belok;
	public float moveSpeed = 5;


	/// <summary>
	/// Moves down for the first 5 seconds, then moves back from then on.
	/// </summary>
	public IEnumerator Start () 
	{
		yield return new WaitForSeconds(5);
		belok = true;
	}
	
	public void Update () 
	{
		bool a = true;
		
		if(!belok)
		transform.Translate (Vector3.down * moveSpeed * Time.deltaTime);
		
		if(belok == a)
		transform.Translate (Vector3.back * moveSpeed * Time.deltaTime);
		
	}
}
