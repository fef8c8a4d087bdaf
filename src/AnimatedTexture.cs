/*
 * Scrolls the material's main texture and its _BumpMap together along V. The shared offset grows
 * as Time.time times scrollSpeed.
 */
using UnityEngine;

[System.Serializable]
public class AnimatedTexture : MonoBehaviour
{
public float scrollSpeed;

public AnimatedTexture()
{
scrollSpeed = 0.5f;
}

public virtual void Update()
{
var offset = Time.time * scrollSpeed;
renderer.material.mainTextureOffset = new Vector2(0,offset);
renderer.material.SetTextureOffset("_BumpMap",new Vector2(0,offset));
}

public virtual void Main()
{
}

}
