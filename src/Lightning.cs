/*
 * Flickers a light at random, re-rolling at most once per minTime seconds: on when Random.value
 * exceeds thresh, otherwise off.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {

	public float minTime = 0.5f;
	public float thresh = 0.5f;
	private float lastTime;
	private Light myLight;
	
	public void Start () {
		myLight = GetComponent<Light>();
	}
	
	public void Update () {
		if (Time.time - lastTime > minTime)
		{
			if(Random.value > thresh)
			{
				light.enabled = true;
			}
			else
			{
				light.enabled = false;
			}
			
			lastTime = Time.time;
		}
	}
}
