/*
 * Spins its object about the z axis at 420 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Spinning : MonoBehaviour
{
	public void spin()
	{
		transform.Rotate(0, 0, 420*Time.deltaTime);
	}

	public void Update()
	{
		spin();
	}
}
