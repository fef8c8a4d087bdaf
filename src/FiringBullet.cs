/*
 * Fires at most one projectile each time the component is enabled. Update sets shoot once fireRate
 * seconds have passed and speed is not 5. Shoot plays Granny's Shoot animation, spawns and
 * launches a clone, and flashes the sparks. Update then disables the component until something
 * enables it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FiringBullet : MonoBehaviour
{
public Rigidbody projectile;

public int speed;

public float fireRate;

private float nextFire;

[System.NonSerialized]
public static bool fire = false;

public Rigidbody clone;

public GameObject emit;

public Transform granny;

public bool shoot;

public FiringBullet()
{
speed = 50;
fireRate = 0.4f;
}

public virtual void Awake()
{
emit = GameObject.Find("/Player/Sparks_Meele");
granny = transform.Find("/Player/Granny");
}

public virtual void Shoot()
{
granny.animation.Play("Shoot");
clone = (Rigidbody) Object.Instantiate(projectile,transform.position,transform.rotation);
// TransformDirection turns local forward into world space, so speed 50 launches along the firer's
// facing at 50 units per second.
clone.velocity = transform.TransformDirection(Vector3.forward*speed);
// Both the clone and the root object need colliders for this call.
Physics.IgnoreCollision(clone.collider,transform.root.collider);
StartCoroutine(Emit());
//his shoot animation
//Clone the rocket
//Add velocity to the rocket
//So player collider can't collide with projectile
shoot = false;
}

public virtual IEnumerator Emit()
{
emit.particleEmitter.emit = true;
yield return new WaitForSeconds(0.2f);
emit.particleEmitter.emit = false;
}

public virtual void Update()
{
// nextFire starts at 0, so the first enabled frame after time 0 fires.
if (Time.time>nextFire && speed!=5) {
shoot = true;
nextFire = Time.time+fireRate;
}
if (shoot) {
Shoot();
}
// This runs whether or not a shot was fired, so a call that falls inside the cooldown wastes the
// enable.
enabled = false;
}

public virtual void Main()
{
}

}
