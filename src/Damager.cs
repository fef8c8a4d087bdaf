/*
 * On start, takes one Health point and disables itself, unless Health is zero.
 */
using UnityEngine;

[System.Serializable]
public class Damager : MonoBehaviour
{
public virtual void Start()
{
if (ScoreCounter.Health!=0) {
ScoreCounter.Health--;
enabled = false;
}
}

public virtual void Main()
{
}

}
