/*
 * Slides the object backward at 5 units per second and wraps its z to 80 once z has reached -120.
 */
using UnityEngine;

[System.Serializable]
public class BuildingMove : MonoBehaviour
{
public bool maxz;

public float posz;

public virtual void move()
{
transform.Translate(Vector3.back*Time.deltaTime*5);
if (posz<=-120) {
var position = transform.position;
position.z = 80;
transform.position = position;
}
}

public virtual void Update()
{
// posz is read before the move, so the wrap test uses the position from before this frame's step.
posz = transform.position.z;
move();
}

public virtual void Main()
{
}

}
