/*
 * Shows the renderer for 0.4 s, then hides it and disables the component. Enabling the component
 * again replays the flash.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EfekEnabler : MonoBehaviour
{
public virtual IEnumerator efek()
{
renderer.enabled = true;
yield return new WaitForSeconds(0.4f);
renderer.enabled = false;
enabled = false;
}

public virtual void Update()
{
// A new coroutine starts on every frame until the first one disables the component.
StartCoroutine(efek());
}

public virtual void Main()
{
}

}
