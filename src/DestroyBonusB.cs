/*
 * A points bonus box that is removed after 25 s. A Projectile hit hides bonuscase, enables
 * GetBonusB on Points, adds 1000 to score and deletes the box 3 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyBonusB : MonoBehaviour
{
public virtual IEnumerator Start()
{
yield return new WaitForSeconds(25);
Object.Destroy(gameObject);
}

public virtual IEnumerator OnCollisionEnter(Collision collision)
{
if (collision.gameObject.tag=="Projectile") {
var box = (Renderer) GameObject.Find("bonuscase").GetComponent(typeof(Renderer));
var text = (GetBonusB) GameObject.Find("Points").GetComponent(typeof(GetBonusB));
box.enabled = false;
text.enabled = true;
ScoreCounter.score+=1000;
print("Bonus B Shooted");
((Collider) GetComponent(typeof(Collider))).enabled = false;
yield return new WaitForSeconds(3);
Object.Destroy(gameObject);
}
}

public virtual void Main()
{
}

}
