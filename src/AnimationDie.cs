/*
 * Puts the character into a dead state on every frame. It disables RayCastHit, stops the
 * Sparks_Meele emitter found in Awake, plays Granny's Die animation and turns the body grey.
 */
using UnityEngine;

[System.Serializable]
public class AnimationDie : MonoBehaviour
{
public GameObject emit;

public virtual void Awake()
{
emit = GameObject.Find("Sparks_Meele");
}

public virtual void Update()
{
((RayCastHit) GetComponent(typeof(RayCastHit))).enabled = false;
emit.particleEmitter.emit = false;
transform.Find("Granny").animation.Play("Die");
transform.Find("Granny/Granny_body").renderer.material.color = Color.gray;
}

public virtual void Main()
{
}

}
