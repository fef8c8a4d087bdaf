/*
 * Holds the game-wide state in statics: score, head shots, health, melee meter, pause and Over.
 * Awake resets them for each scene load. Update regenerates the meter, caps health, toggles pause
 * on Q, and switches to death when health runs out. OnGUI draws the score text and the health and
 * meter bars.
 */
using UnityEngine;

public class ScoreCounter : MonoBehaviour
{
	public GUISkin guiSkin;
	public static bool pause;
	public static int score;
	public static int HeadShot;
	public float regen	= 0.2f;
	public float meter	= 5;
	public static int Health	= 10;
	public static float Meele	= 4;
	public Texture HealthTexture;
	public Texture HealthTexture2;
	public Texture MeeleTexture;
	public int point;
	public static bool bonus;
	public static int bonusgetter;
	public bool status;
	public Spawning Spawn;
	public RayCastHit die;
	public bool paused;
	
	public static bool Over;
	
	/// <summary>
	/// Statics outlive a scene reload, so Restart relies on this reset. Health starts at 5, the cap
	/// Update enforces.
	/// </summary>
	public void Awake ()
	{
		Spawn = GameObject.Find("Spawn").GetComponent<Spawning>();
		die = GameObject.Find("Player").GetComponent<RayCastHit>();
		score = 0;
		HeadShot = 0;
		Health = 5;
		Meele = 4;
		bonusgetter =0;
		Over = false;
		RayCastHit.Die = false;
	}

	public void OnGUI()
		{
		GUI.skin = guiSkin;
	 	
	 	GUI.skin.label.fontSize = Screen.width/50;
	 	GUI.skin.label.normal.textColor = Color.yellow;
	 	// The nested expressions reduce to width/50 and height/10. At 1000×600 this places
	 	// "Score:" at x 20, y 60.
	 	GUI.Label (new Rect(Screen.width/2-(Screen.width/2-Screen.width/50), Screen.height/2-(Screen.height/2-Screen.height/10), 600, 600), "Score:");
	 	GUI.Label (new Rect(Screen.width/2-(Screen.width/2-Screen.width/12.5f), Screen.height/2-(Screen.height/2-Screen.height/10), 600, 600), score.ToString());
 	 	GUI.Label (new Rect(Screen.width/2-(Screen.width/2-Screen.width/50), Screen.height/2-(Screen.height/2-Screen.height/15), 600, 600), "Head Shot:");
	 	GUI.Label (new Rect(Screen.width/2-(Screen.width/2-Screen.width/8), Screen.height/2-(Screen.height/2-Screen.height/15), 600, 600), HeadShot.ToString());
		 
		// The background is 60 px wide. The fill is Health*12, so full health of 5 fills exactly
		// 60.
		GUI.DrawTexture(new Rect(Screen.width/2+(Screen.width/2-87), Screen.height/2+(Screen.height/2-57), 60, Screen.width/50), 
		HealthTexture2);
		
		GUI.DrawTexture(new Rect(Screen.width/2+(Screen.width/2-90), Screen.height/2+(Screen.height/2-60), Health*12,Screen.width/50), 
		HealthTexture);

		GUI.DrawTexture(new Rect(Screen.width/2+(Screen.width/2-84), Screen.height/2+(Screen.height/2-25), 60, 20), 
		HealthTexture2);
		
		// The fill is Meele*15, 60 px at 4. Regeneration can push it slightly past 4, because the
		// check happens before the add.
		GUI.DrawTexture(new Rect(Screen.width/2+(Screen.width/2-87), Screen.height/2+(Screen.height/2-28), Meele*15,Screen.width/50), 
		MeeleTexture);
	}

	public void gameover()
	{
		pause = true;
		GetComponent<GameOver>().enabled = true;
		
		Time.timeScale = 0.25f;
		print("GameOver");
	}

	public void death()
	{
		RayCastHit.Die = true;
		Spawn.enabled = false;

		Time.timeScale = 0.25f;
		GetComponent<GameOver>().enabled = true;

	}
	
	public void Update ()
	{
		point = bonusgetter;
		paused = pause;
		status = bonus;

		// Exact equality, so the bonus spawner is enabled only while the count is exactly 5.
		if(bonusgetter == 5)
		GetComponent<SpawningBonus>().enabled = true;
		// At regen 0.2 per scaled second, an empty meter refills to 4 in 20 s.
		if(Meele <= 4)
		Meele += Time.deltaTime*regen;
		
		if(Health >= 5)
		Health = 5;

		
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
		
		// Over latches: only Awake clears it, so death() then runs every frame and holds time at
		// 0.25.
		if(Health == 0 || Health <= 0)
		Over = true;
		
		// Without Over or pause, time is forced back to 1 each frame. gameover() also sets pause,
		// so its 0.25 is kept.
		if(Over)
		death();
		else if(!pause)
		Time.timeScale = 1;
		
		
	}
	
}
