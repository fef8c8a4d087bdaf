/*
 * Slides the object along local x by horizontal input times moveSpeed per second.
 */
using UnityEngine;

public class Moveleftright : MonoBehaviour {

	public float moveSpeed = 15;

	public void Update () {

		float translation = moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;

		transform.Translate(translation, 0, 0);

	}

}
