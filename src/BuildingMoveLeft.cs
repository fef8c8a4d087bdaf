/*
 * Moves the object left at 5 units per second, independent of frame rate.
 */
using UnityEngine;

[System.Serializable]
public class BuildingMoveLeft : MonoBehaviour
{
public virtual void Update()
{
transform.Translate(Vector3.left*Time.deltaTime*5);
}

public virtual void Main()
{
}

}
