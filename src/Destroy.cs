/*
 * Removes the object 25 seconds after start, or at once when it collides with an object tagged
 * Limit.
 */
using UnityEngine;

[System.Serializable]
public class Destroy : MonoBehaviour
{
public virtual void Start()
{
Object.Destroy(gameObject,25);
}

public virtual void OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Limit") {
Object.Destroy(gameObject);
}
}

public virtual void Main()
{
}

}
