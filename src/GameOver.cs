/*
 * Shows the game over screen. Awake caches the player's RayCastHit, Granny and body transforms.
 * OnGUI draws four logo copies, the title, and Restart and Quit buttons on every GUI pass. Restart
 * clears the static death and damage flags, restores the body colour and idle animation, then
 * reloads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class GameOver : MonoBehaviour
{
//Show this menu when player died
public GUISkin newSkin;

public Texture2D logoTexture;

public RayCastHit restart;

public Transform granny;

public Transform Colour;

public virtual void Awake()
{
// Requires objects at Player, /Player/Granny and /Player/Granny/Granny_body.
restart = (RayCastHit) GameObject.Find("Player").GetComponent(typeof(RayCastHit));
granny = transform.Find("/Player/Granny");
Colour = transform.Find("/Player/Granny/Granny_body");
}

public virtual void theGameOverMenu()
{
//Logo Game Over
GUI.Label(new Rect(Screen.width/2-30,Screen.height/2-150,logoTexture.width,logoTexture.height),logoTexture);
GUI.Label(new Rect(Screen.width/2-30,Screen.height/2-28,logoTexture.width,logoTexture.height),logoTexture);
GUI.Label(new Rect(Screen.width/2-120,Screen.height/2-150,logoTexture.width,logoTexture.height),logoTexture);
GUI.Label(new Rect(Screen.width/2-120,Screen.height/2-28,logoTexture.width,logoTexture.height),logoTexture);
// The 20-point label font set in OnGUI is raised to 50 for the title; OnGUI sets 20 again on the
// next pass.
GUI.skin = newSkin;
GUI.skin.label.fontSize = 50;
GUI.skin.label.wordWrap = false;
GUI.skin.label.normal.textColor = Color.yellow;
GUI.Label(new Rect(Screen.width/2-180,Screen.height/2-228,600,600),"Game Over");
//Restart Button
if (GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-60,180,40),"Restart Level")) {
// Static fields keep their values across LoadLevel, so they must be reset here or the reloaded
// level would start with the old values.
ScoreCounter.Over = false;
RayCastHit.Die = false;
RayCastHit.gotdamage = false;
Colour.renderer.material.color = Color.white;
// StopAll ends Die or any other clip before idle begins.
granny.animation.Play("idle",PlayMode.StopAll);
Application.LoadLevel(0);
}
//Quit Button
if (GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-120,180,40),"Quit")) {
// Quit has no effect when running inside the editor.
Application.Quit();
}
}

public virtual void OnGUI()
{
GUI.skin = newSkin;
GUI.skin.label.fontSize = 20;
GUI.skin.label.wordWrap = false;
GUI.skin.label.normal.textColor = Color.yellow;
theGameOverMenu();
}

public virtual void Main()
{
}

}
