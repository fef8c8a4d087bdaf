using UnityEngine;

[System.Serializable]
public class CameraFollow : MonoBehaviour
{
public Transform whoToLookAt;

public float smoothTime;

private float yVelocity;

public float distanceAbove;

public float distanceAway;

public CameraFollow()
{
smoothTime = 0.3f;
distanceAbove = 3.0f;
distanceAway = 5.0f;
}

/// <summary>
/// Runs in LateUpdate so the target has already moved this frame.
/// </summary>
public virtual void LateUpdate()
{
//calculate angle we need to position ourselves at..
var currentAngle = transform.eulerAngles.y;
var targetAngle = whoToLookAt.eulerAngles.y;
//damp positon
var angle = Mathf.SmoothDampAngle(currentAngle,targetAngle,ref yVelocity,smoothTime);
//set the position
var position = whoToLookAt.position;
// Places the camera distanceAbove up and distanceAway behind the target along the damped yaw.
position+= Quaternion.Euler(0,angle,0)*new Vector3(0,distanceAbove,-distanceAway);
transform.position = position;
//look at target always
transform.LookAt(whoToLookAt);
}

public virtual void Main()
{
}

}
