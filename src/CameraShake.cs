/*
 * Shakes the transform around the position and rotation that Shake captures. Each frame the jitter
 * scales with shake_intensity, which drops by shake_decay while it is above zero. After that it is
 * set back to 0.3, so the cycle repeats for as long as the component runs.
 */
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour
{
public Vector3 originPosition;

public Quaternion originRotation;

public float shake_decay;

public float shake_intensity;

public virtual void Start()
{
Shake();
}

public virtual void Update()
{
if (shake_intensity>0) {
transform.position = originPosition+Random.insideUnitSphere*shake_intensity;
// Each quaternion component is nudged by up to ±0.02 × intensity, which is at most ±0.006 at 0.3.
transform.rotation = new Quaternion(originRotation.x+Random.Range(-shake_intensity,shake_intensity)*.02f,originRotation.y+Random.Range(-shake_intensity,shake_intensity)*.02f,originRotation.z+Random.Range(-shake_intensity,shake_intensity)*.02f,originRotation.w+Random.Range(-shake_intensity,shake_intensity)*.02f);
// With 0.3 and 0.005, one shake cycle lasts about 60 frames.
shake_intensity-= shake_decay;
}			 else {
shake_intensity = 0.3f;				
}
}

public virtual void Shake()
{
originPosition = transform.position;
originRotation = transform.rotation;
shake_intensity = 0.3f;
shake_decay = 0.005f;
}

public virtual void Main()
{
}

}
