/*
 * Positions the object in a Scale3DGUIElements controller's local space. reposition stores the
 * controller and maps a normalized position. After that, moveTo maps screen pixels, and before it
 * moveTo does nothing.
 */
using UnityEngine;

[System.Serializable]
public class GUIReposition : MonoBehaviour
{
public Vector2 normalizedPosition;

private Scale3DGUIElements controller;

public GUIReposition()
{
normalizedPosition = new Vector2(0,0);
}

public virtual void reposition(Scale3DGUIElements c)
{
controller = c;
var newX = controller.width*normalizedPosition.x;
var positionX = transform.localPosition;
positionX.x = newX;
transform.localPosition = positionX;
// y is negated so that normalized y grows downward; width 10, height 6 and (0.5, 0.25) give (5,
// -1.5).
var newY = controller.height*(-normalizedPosition.y);
var positionY = transform.localPosition;
positionY.y = newY;
transform.localPosition = positionY;
}

public virtual void moveTo(Vector2 coords)
{
if (controller) {
var newX = controller.width*coords.x/Screen.width;
var positionX = transform.localPosition;
positionX.x = newX;
transform.localPosition = positionX;
// Screen y is measured from the bottom: on an 800×600 screen with that controller, pixel (400,
// 150) gives (5, -4.5).
var newY = -controller.height+controller.height*coords.y/Screen.height;
var positionY = transform.localPosition;
positionY.y = newY;
transform.localPosition = positionY;
}
}

public virtual void Main()
{
}

}
