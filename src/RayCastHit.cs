/*
 * Player controller for Granny. Each frame it clamps x to 165..192 and applies horizontal input.
 * Unless ScoreCounter.pause is set, it also casts a ray along fwd and auto-fires a projectile when
 * the ray meets an Enemy-tagged collider and cooldown and ammo allow. S reloads and W starts a
 * melee that spends meter. The static gotdamage and Die flags, set by other scripts, drive hurt
 * and death visuals, and OnGUI shows the ammo count.
 */
using UnityEngine;
using System.Collections;

public class RayCastHit : MonoBehaviour
{
	public GUISkin guiSkin;
	public Rigidbody projectile;
	public int speed		= 50;
	/// <summary>
	/// Seconds between shots, compared against spase in timer().
	/// </summary>
	private float nextFire	= 0.25f;
	public Rigidbody clone;
	public GameObject emit;
	public Transform granny;
	public Transform Colour;
	public int ammo			=15;
	public float moveSpeed	= 15;
	public ScoreCounter Paused;
	public bool state;
	public string Char;
	public static bool gotdamage;
	public bool MeeleReady = true;
	public bool imHit;
	public static bool Die;
	public EfekEnabler efek;
	public Transform grannyslash;
	public bool GrannyMeele;
	public bool shootready;
	public bool shoot;
	public float spase;

	
	public void Awake ()
	{
		Char = "Ammo:";
		Colour = transform.Find("/Player/Granny/Granny_body");
		emit = GameObject.Find("/Player/Sparks_Meele");
		
		granny = transform.Find("/Player/Granny");
		
		// Computed once, so the ray direction stays fixed even if the object later rotates.
		fwd = transform.TransformDirection (Vector3.forward);
		
		emit = GameObject.Find("/Player/Sparks_Meele");
		Paused = GameObject.Find("Spawn").GetComponent<ScoreCounter>();
		efek  = GameObject.Find("Bone_efekslash").GetComponent<EfekEnabler>();
		grannyslash = transform.Find("/Player/Granny/Efek_slash");
	}
	
	public void Shoot ()
	{
		
		StartCoroutine(Emit());
		
		granny.animation.Play("Shoot",PlayMode.StopAll);
		// The clone flies at speed along local forward. Ignoring collision with the root collider
		// stops the shot from striking the player's own body.
		clone = Instantiate(projectile, transform.position, transform.rotation) as Rigidbody;
		clone.velocity = transform.TransformDirection (Vector3.forward * speed);
		Physics.IgnoreCollision(clone.collider, transform.root.collider);
		// The fire condition in Update requires ammo != 0, so firing stops at zero until reload
		// refills it.
		ammo--;
		shoot = false;
		shootready = false;
		spase = 0;
	}

	/// <summary>
	/// spase grows while shoot is false. Once it reaches 0.25, shootready is set and spase is
	/// parked at 0.9, so it stays above the threshold until Shoot resets it to 0.
	/// </summary>
	public void timer ()
	{
		if(!shoot)
			spase += Time.deltaTime;
		
		if(spase >= nextFire)
		{
		shootready = true;
		spase = 0.9f;
		}
		
	}

	/// <summary>
	/// Called every frame while hit and not dead. The body turns back to white only in meeleHit or
	/// Start.
	/// </summary>
	public void Gotdamage()
	{
		granny.animation.Play("Hurt",PlayMode.StopAll);
		
		Colour.renderer.material.color = Color.red;
	}
	
	/// <summary>
	/// Char feeds the HUD label. After 0.8 s the clip refills to 15.
	/// </summary>
	public IEnumerator reload()
	{
		Char = "Reloading...";
		yield return new WaitForSeconds(0.8f);
		Char = "Ammo:";
		ammo = 15;
	}
	
	/// <summary>
	/// Runs every frame while Die is set, keeping the body grey and cross-fading into Die.
	/// </summary>
	public void die()
	{
		gotdamage = false;
		Colour.renderer.material.color = Color.gray;
		granny.animation.CrossFade("Die");
	}

	public IEnumerator Emit ()
	{
		emit.particleEmitter.emit = true;
		yield return new WaitForSeconds(0.2f);
		emit.particleEmitter.emit = false;
	}

	/// <summary>
	/// MeeleReady also blocks auto-fire for 0.3 s. Finishing a melee clears gotdamage and the red
	/// tint.
	/// </summary>
	public IEnumerator meeleHit()
	{
		MeeleReady = false;
		granny.animation.Play("Meele",PlayMode.StopAll);
		efek.enabled = true;
		
		grannyslash.animation.Play("Slash");
		yield return new WaitForSeconds(0.3f);
		gotdamage = false;
		Colour.renderer.material.color = Color.white;
		granny.animation.CrossFade("idle");
		MeeleReady = true;
	}
	
	public void Start ()
	{
		granny.animation.Play("idle",PlayMode.StopAll);
		Colour.renderer.material.color = Color.white;
	}
	

	public void OnGUI ()
	{
		GUI.skin = guiSkin;
	 	
	 	// Sizes follow screen height with integer division. At 800 px the label is 20 and the
	 	// count is 53.
	 	GUI.skin.label.fontSize = Screen.height/40;

 	 	GUI.skin.label.wordWrap = false;
 	 	
 	 	GUI.skin.label.normal.textColor = Color.yellow;

 	 	// x is width/2 - width/2.1, about 2.4% of the width from the left. y is about 86% of the
 	 	// height, and the count below it sits at 90%.
 	 	GUI.Label (new Rect(Screen.width/2-Screen.width/2.1f, Screen.height/2+Screen.height/2.8f, 120, 120), Char);

 	 	GUI.skin.label.fontSize = Screen.height/15;

 	 	GUI.Label (new Rect(Screen.width/2-Screen.width/2.1f, Screen.height/2+Screen.height/2.5f, 120, 120), ammo.ToString());
	}

	public void Update ()
	{
	imHit = gotdamage;
	state = ScoreCounter.pause;
	
	if(gotdamage && !Die)
	Gotdamage();
	
		// Clamps before moving, so one frame may overshoot. For example, 191.9 plus 0.3 gives
		// 192.2, which is pulled back to 192 on the next frame.
		if(transform.position.x < 165) {
		Vector3 newPos = transform.position; 
		newPos.x = 165; 
		transform.position = newPos; } else
		if(transform.position.x > 192) {
		Vector3 newPos1 = transform.position; 
		newPos1.x = 192; 
		transform.position = newPos1; }
			
		// While paused, the clamp and death handling still run, but movement, firing, reload and
		// melee do not.
		if(!ScoreCounter.pause)
		{
		
			if((transform.position.x >= 165)&&(transform.position.x <= 192))
			{
		float translation = moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
		transform.Translate(translation, 0, 0);
			}
		
		timer();


		if (Physics.Raycast(transform.position, fwd, out hit, 100))
	    {
			// A shot needs an Enemy hit within 100 units, not being hurt, no melee in progress,
			// the cooldown elapsed, and ammo left.
			if((hit.collider.gameObject.CompareTag("Enemy")) && !gotdamage && MeeleReady && shootready && ammo != 0)
	   		shoot = true;
	    }

		if(shoot)
		Shoot();
		
		if(Input.GetKeyDown("s"))
		StartCoroutine(reload());
		
		// Needs 1.2 meter but costs 1, the same rule as in MeeleAttack.
		if((Input.GetKeyDown("w")) && ScoreCounter.Meele >= 1.2f && MeeleReady)
		{
			ScoreCounter.Meele -= 1;
			StartCoroutine(meeleHit());
		}
		
		}
		
		if(Die)
		die();
	}
	
	/// <summary>
	/// fwd is set once in Awake. hit is reused by every raycast.
	/// </summary>
	public Vector3 fwd;
	private RaycastHit hit;
}
