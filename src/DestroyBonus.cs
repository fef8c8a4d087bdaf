/*
 * A health bonus box that is removed after 25 s. A Projectile hit hides bonuscase, enables
 * GetBonus on HealthBonus and may add health.
 */
using UnityEngine;

[System.Serializable]
public class DestroyBonus : MonoBehaviour
{
public virtual void Start()
{
Object.Destroy(gameObject,25);
}

public virtual void OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Projectile") {
var r = (Renderer) GameObject.Find("bonuscase").GetComponent(typeof(Renderer));
var bonusText = (GetBonus) GameObject.Find("HealthBonus").GetComponent(typeof(GetBonus));
r.enabled = false;
bonusText.enabled = true;
// Health of exactly 10 gains nothing and leaves the box collidable; 7 would become 12.
if (ScoreCounter.Health!=10) {
ScoreCounter.Health+= 5;
((Collider) GetComponent(typeof(Collider))).enabled = false;
Object.Destroy(gameObject,3);
}
}
}

public virtual void Main()
{
}

}
