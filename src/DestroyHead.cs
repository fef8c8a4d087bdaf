/*
 * On a Projectile hit, increments ScoreCounter's static HeadShot and bonusgetter counters and
 * removes the head.
 */
using UnityEngine;

[System.Serializable]
public class DestroyHead : MonoBehaviour
{
public ScoreCounter score;

public virtual void Awake()
{
// Requires an object named Spawn that carries a ScoreCounter.
score = (ScoreCounter) GameObject.Find("Spawn").GetComponent(typeof(ScoreCounter));
}

public virtual void OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Projectile") {
ScoreCounter.HeadShot++;
ScoreCounter.bonusgetter++;
Object.Destroy(gameObject);
}
}

public virtual void Main()
{
}

}
