/*
 * On Q release, toggles the static pause flag, freezing time and showing this object's PauseMenu,
 * or resuming and hiding it.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public static bool pause;

	public void Update () 
	{
		if(Input.GetKeyUp("q"))
		if(pause)
		{
			pause = false;
			GetComponent<PauseMenu>().enabled = false;
			Time.timeScale = 1;
		print("start");
		}
		else
		{
			pause = true;
			GetComponent<PauseMenu>().enabled = true;
			Time.timeScale = 0;
		print("pause");
		}
	}
}
