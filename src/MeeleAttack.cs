/*
 * Runs Granny's melee swing on W, gated by a cooldown and by ScoreCounter.Meele. It also plays
 * hurt and death feedback when other scripts set the static gotdamage and die flags. The
 * RayCastHit script is switched off during a swing.
 */
using UnityEngine;
using System.Collections;

public class MeeleAttack : MonoBehaviour
{
	public static bool die;
	public bool input;
	public static bool hit;
	public float timer;
	public float pukultimer = 2;
	public bool pukul;

	public static bool gotdamage;

	public ScoreCounter meele;
	public EfekEnabler efek;
	public Transform granny;
	public Transform grannybody;
	public Transform grannyslash;
	public bool pukulready;
	public bool pukultiming = true;
	public RayCastHit rayhit;

	public void Awake ()
	{
		meele = GameObject.Find("Spawn").GetComponent<ScoreCounter>();
		efek = GameObject.Find("Bone_efekslash").GetComponent<EfekEnabler>();
		granny = transform.Find("/Player/Granny");
		grannybody = transform.Find("/Player/Granny/Granny_body");
		grannyslash = transform.Find("/Player/Granny/Efek_slash");
		rayhit = GetComponent<RayCastHit>();
	}
	
	
	/// <summary>
	/// Counts seconds while pukul is false. Once timer reaches pukultimer, the swing is ready and
	/// pukultiming is cleared, so Update stops calling this until Swing sets it again. With the
	/// default 2, a swing is ready 2 s after the last one ended.
	/// </summary>
	public void Pukultimer ()
	{
		if(!pukul)
			timer+= Time.deltaTime;
		
		if(timer >= pukultimer)
		{
			pukulready = true;
			pukultiming = false;
		}
		
		else
			pukulready = false;

	}

	/// <summary>
	/// Turns RayCastHit off for the 0.3 s swing, so its auto-fire and its own W melee don't run
	/// meanwhile. Afterwards the cooldown restarts from zero.
	/// </summary>
	public IEnumerator Swing ()
	{
		granny.animation.Play("Meele", PlayMode.StopAll);
		rayhit.enabled = false;
		
		efek.enabled = true;
		grannyslash.animation.Play("Slash", PlayMode.StopAll);

		yield return new WaitForSeconds(0.3f);
		timer = 0;
		pukultiming = true;
		rayhit.enabled = true;
		hit = false;
	}

	/// <summary>
	/// Update starts a new copy every frame while gotdamage is true, so several may overlap until
	/// the first one clears the flag.
	/// </summary>
	public IEnumerator Gotdamage()
	{
		granny.animation.Play("Hurt", PlayMode.StopAll);
		
		grannybody.renderer.material.color = Color.red;
		yield return new WaitForSeconds(0.3f);
		grannybody.renderer.material.color = Color.white;
		
		
		gotdamage = false;
	}
	
	public void Update ()
	{
		// Needs 1.2 meter but spends only 1. For example, 1.5 leaves 0.5, and no swing is possible
		// until regeneration brings it back to 1.2.
		if((Input.GetKeyDown("w")) && (pukulready) 
		&& (ScoreCounter.Meele >= 1.2f))
		{
			ScoreCounter.Meele -= 1;
			
			hit = true;
			StartCoroutine(Swing());
		}

		if(pukultiming) //aman jika pukul 2 detik langsung ambil pukulready
			Pukultimer();
		
		if(gotdamage)
			StartCoroutine(Gotdamage());
		
		
		// die is one-shot: the animation plays once and the flag is cleared.
		if(die)
		{
			granny.animation.Play("Die", PlayMode.StopAll);
			die = false;
		}
		
	}
}
