/*
 * Gives an enemy three hits before it dies. Each Projectile hit pauses its Zombie component for
 * 0.2 s and then spends one power; at zero it adds 10 to score and is removed. Enemies that are
 * not killed vanish after 60 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyZombie : MonoBehaviour
{
public int power;

public ScoreCounter score;

public DestroyZombie()
{
power = 3;
}

public virtual void Awake()
{
score = (ScoreCounter) GameObject.Find("Spawn").GetComponent(typeof(ScoreCounter));
}

public virtual IEnumerator Start()
{
yield return new WaitForSeconds(60);
Object.Destroy(gameObject);
}

public virtual IEnumerator OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Projectile") {
((Zombie) GetComponent(typeof(Zombie))).enabled = false;
yield return new WaitForSeconds(0.2f);
((Zombie) GetComponent(typeof(Zombie))).enabled = true;
// power drops only after the pause, so three hits take it 3, 2, 1, 0.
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
