/*
 * Draws the pause screen with immediate-mode GUI for as long as this component is enabled. OnGUI
 * sets a base label style and calls thePauseMenu, which draws logos, a heading and three buttons.
 * Resume clears both static pause flags and disables the component. Restart reloads the first
 * scene, and Quit exits the application. Update copies ScoreCounter.pause into state.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	public GUISkin newSkin;
	public Texture2D logoTexture;
	public ScoreCounter Paused;
	public bool state;

	public void Awake ()
	{
		Paused = GetComponent<ScoreCounter>();
	}

	public void thePauseMenu()
	{
	
		// Four copies of logoTexture are drawn at two x offsets and two heights around the screen
		// centre, each at the texture's own pixel size.
		GUI.Label(new Rect(Screen.width/2-30, Screen.height/2-150, logoTexture.width, logoTexture.height), logoTexture);
		GUI.Label(new Rect(Screen.width/2-30, Screen.height/2-28, logoTexture.width, logoTexture.height), logoTexture);
	
		GUI.Label(new Rect(Screen.width/2-120, Screen.height/2-150, logoTexture.width, logoTexture.height), logoTexture);
		GUI.Label(new Rect(Screen.width/2-120, Screen.height/2-28, logoTexture.width, logoTexture.height), logoTexture);

		// This runs after the logos and overrides the size 20 set in OnGUI, so the heading renders
		// at 50. The label style of newSkin is changed in place.
		GUI.skin = newSkin;
		GUI.skin.label.fontSize = 50;
		GUI.skin.label.wordWrap = false;
		GUI.skin.label.normal.textColor = Color.yellow;

		GUI.Label(new Rect(Screen.width/2-180, Screen.height/2-228, 600, 600), "Game Paused");

		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2, 180, 40), "Resume"))
		{

			// Clears the shared pause flags, so ScoreCounter.Update holds time at 1 again and the next Q
			// pauses.
			ScoreCounter.pause = false;
			Pause.pause = false;
			Time.timeScale = 1;
			// A disabled component gets no OnGUI calls, so this hides the menu.
			Behaviour pausemenu = (Behaviour)GetComponent("PauseMenu");
			pausemenu.enabled = false;
		}
		
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2-60, 180, 40), "Restart Level"))
		{
			Time.timeScale = 1;
			ScoreCounter.pause = false;
			// Time scale is global and survives a scene load, so it is restored first. Level 0 is
			// the first scene in the build list.
			Application.LoadLevel(0);
		}

		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2-120, 180, 40), "Quit"))
		{
			Application.Quit();
		}
	}

	public void OnGUI ()
	{
		GUI.skin = newSkin;
	 	GUI.skin.label.fontSize = 20;
	 	GUI.skin.label.wordWrap = false;
	 	GUI.skin.label.normal.textColor = Color.yellow;
	 	thePauseMenu();
	}

	public void Update ()
	{
	state = ScoreCounter.pause;
	}


	
}
