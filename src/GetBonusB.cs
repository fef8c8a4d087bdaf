/*
 * Floating pickup text for the points bonus. Start shows the renderer and destroys the object 5 s
 * later, while Update lifts it 15 units per second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GetBonusB : MonoBehaviour
{
public float moveSpeed;

public GetBonusB()
{
moveSpeed = 15;
}

public virtual IEnumerator Start()
{
((Renderer) GetComponent(typeof(Renderer))).enabled = true;
yield return new WaitForSeconds(5);
Object.Destroy(gameObject);
}

public virtual void Update()
{
transform.Translate(Vector3.up*moveSpeed*Time.deltaTime);
}

public virtual void Main()
{
}

}
