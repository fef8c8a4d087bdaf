/*
 * Spins this object once T is pressed; Main waits 0.3 seconds and then disables the component.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class bo : MonoBehaviour
{
    public bool putar;

    public virtual void rotate()
    {
        // Scaling by deltaTime gives one full turn per second about the negative Y axis, whatever
        // the frame rate.
        transform.Rotate(-Vector3.up * Time.deltaTime * 360.0f);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("t"))
        {
            // Nothing resets this flag, so one press keeps the object spinning every frame.
            putar = true;
        }

        if (putar)
        {
            rotate();
        }
    }

    public virtual IEnumerator Main()
    {
        yield return new WaitForSeconds(0.3f);
        // A disabled component gets no Update calls, so the spin stops.
        enabled = false;
    }
}
