/*
 * Gives an enemy two hits before it dies and a 120 s lifetime. Each Projectile hit pauses Zombie
 * for 0.2 s and spends one power; at zero power it adds 10 to score and the enemy is removed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyZombieFemale : MonoBehaviour
{
public int power;

public DestroyZombieFemale()
{
power = 2;
}

public virtual IEnumerator Start()
{
yield return new WaitForSeconds(120);
Object.Destroy(gameObject);
}

public virtual IEnumerator OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Projectile") {
((Zombie) GetComponent(typeof(Zombie))).enabled = false;
yield return new WaitForSeconds(0.2f);
((Zombie) GetComponent(typeof(Zombie))).enabled = true;
power--;
if (power==0) {
ScoreCounter.score+=10;
Object.Destroy(gameObject);
}
}
}

public virtual void Main()
{
}

}
