/*
 * Draws a bar at the left whose width grows by 1 per OnGUI call while z is held, up to 1001. It
 * shrinks by 5 per call once z is released.
 */
using UnityEngine;

[System.Serializable]
public class EnergyBar : MonoBehaviour
{
public Texture aTexture;

public int width;

public EnergyBar()
{
width = 2;
}

public virtual void OnGUI()
{
GUI.DrawTexture(new Rect(10,500,width,50),aTexture);
if (width<=1000 && Input.GetKey("z")) {
width++;
}
if (width>=2 && !Input.GetKey("z")) {
width-= 5;
}
}

public virtual void Main()
{
}

}
