/*
 * Animates a monster: while nothing else is playing, it alternates two idle clips, and on request
 * it plays one of two randomly chosen hit, attack or death clips. Each clip sets IdleTime to its
 * end, so Update resumes idling only after it finishes. Hit, attack and death also send
 * StoreCombatTime with that end time to the main game object. After death, every method except
 * ResetEntity does nothing until ResetEntity clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class Monster_MainScript : MonoBehaviour
{
	public GameObject theMainGameObject;
	
	public AnimationClip AttackClip1;
	public AnimationClip AttackClip2;
	public AnimationClip IdleClip1;
	public AnimationClip IdleClip2;
	public AnimationClip HitClip1;
	public AnimationClip HitClip2;
	public AnimationClip DeathClip1;
	public AnimationClip DeathClip2;
	
	/// <summary>
	/// Absolute Time.time at which the current clip ends; Update starts the next idle clip once
	/// this has passed.
	/// </summary>
	public float IdleTime;
	public int iIdleType;
	
	public AudioClip audioHit;
	public AudioClip audioAttack;
	public AudioClip audioDead;
	
	public ParticleSystem hitParticle;
	
	/// <summary>
	/// Nonzero after ShowDeath; blocks Update and every Show method until ResetEntity.
	/// </summary>
	private int Dead;
	
	public virtual void Awake ()
	{
		IdleTime = Time.time;
		iIdleType = 0;
		Dead = 0;
		
		audio.minDistance = 5;
		audio.volume = 0.5f;
		audio.loop = false;

	}
	
	public virtual void ResetEntity ()
	{
		IdleTime = Time.time;
		iIdleType = 0;
		Dead = 0;
	}
	
	public virtual void Update ()
	{	
		if(Dead != 0)
			return;
		
		if(Time.time > IdleTime)
		{
			if(iIdleType == 0)
			{
				iIdleType = 1;
				animation.CrossFade(IdleClip1.name, 0.3f);
				IdleTime = Time.time + IdleClip1.length;
			}
			else
			{
				iIdleType = 0;
				animation.CrossFade(IdleClip2.name, 0.3f);
				IdleTime = Time.time + IdleClip2.length;
			}
		}
	}
	
	/// <summary>
	/// Plays the second idle clip without touching iIdleType, so the next Update picks the idle
	/// clip that iIdleType already points to.
	/// </summary>
	public virtual void ShowIdle ()
	{
		if(Dead != 0)
			return;
		
		animation.CrossFade(IdleClip2.name, 0.3f);
		IdleTime = Time.time + IdleClip2.length;		
	}
	
	public virtual void ShowDeath ()
	{
		if(Dead != 0)
			return;
		
		// Random.Range with integers returns 0 to 9, so values below 5 give each clip an even
		// chance.
		if(Random.Range(0, 10) < 5)
		{
			animation.CrossFade(DeathClip2.name);
			IdleTime = Time.time + DeathClip2.length;		
		}
		else
		{
			animation.CrossFade(DeathClip1.name);
			IdleTime = Time.time + DeathClip1.length;		
		}
		
		if(audioDead != null)
			audio.PlayOneShot(audioDead);
		
		// Passes the end time of the death clip so the main object can learn when this animation
		// finishes.
		theMainGameObject.SendMessage("StoreCombatTime", IdleTime);
		Dead = 1;
	}
	
	public virtual void ShowHit ()
	{
		if(Dead != 0)
			return;
		
		if(Random.Range(0, 10) < 5)
		{
			animation.CrossFade(HitClip2.name);
			IdleTime = Time.time + HitClip2.length;		
		}
		else
		{
			animation.CrossFade(HitClip1.name);
			IdleTime = Time.time + HitClip1.length;		
		}
		
		if(hitParticle != null)
			hitParticle.Play();
		
		if(audioHit != null)
			audio.PlayOneShot(audioHit);
		
		theMainGameObject.SendMessage("StoreCombatTime", IdleTime);
	}
	
	public virtual void ShowAttack ()
	{
		if(Dead != 0)
			return;
		
		if(Random.Range(0, 10) < 5)
		{
			animation.CrossFade(AttackClip2.name);
			IdleTime = Time.time + AttackClip2.length;		
		}
		else
		{
			animation.CrossFade(AttackClip1.name);
			IdleTime = Time.time + AttackClip1.length;		
		}
		
		if(audioAttack != null)
			audio.PlayOneShot(audioAttack);
		
		theMainGameObject.SendMessage("StoreCombatTime", IdleTime);
	}
}
