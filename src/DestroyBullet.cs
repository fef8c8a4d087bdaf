/*
 * Ends a projectile when it collides. Against Enemy or Projectile it spawns the emit effect and is
 * destroyed after 0.1 s; against anything else it is destroyed after 0.5 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyBullet : MonoBehaviour
{
public GameObject emit;

public virtual IEnumerator Hit()
{
Object.Instantiate(emit,transform.position,transform.rotation);
yield return new WaitForSeconds(0.1f);
Object.Destroy(gameObject);
}

public virtual IEnumerator OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Enemy" || collision.gameObject.tag=="Projectile") {
// The effect copy keeps running after the projectile itself is destroyed.
StartCoroutine(Hit());
} else {
yield return new WaitForSeconds(0.5f);
Object.Destroy(gameObject);
}
}

public virtual void Main()
{
}

}
