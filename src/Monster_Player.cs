/*
 * Animates the player's character like the monster script: it alternates two idle clips when the
 * current one ends, and on request plays one of two random hit, attack or death clips. Each clip
 * sets IdleTime to its end time, which is sent to the main game object as StoreCombatTime. Attacks
 * also play one of four sounds picked at random. Once ShowDeath has run, nothing but ResetEntity
 * responds until the dead flag is cleared.
 */
using UnityEngine;

[System.Serializable]
public class Monster_Player : MonoBehaviour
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
	
	public float IdleTime;
	public int iIdleType;
	
	public AudioClip audioHit;
	public AudioClip audioAttack1;
	public AudioClip audioAttack2;
	public AudioClip audioAttack3;
	public AudioClip audioAttack4;
	public AudioClip audioDead;
	
	public ParticleSystem hitParticle;
	
	/// <summary>
	/// Roll reused by ShowAttack to pick the attack sound.
	/// </summary>
	private int theRand;
	private int Dead;
	
	/// <summary>
	/// Audio settings are applied once here and are not touched by ResetEntity.
	/// </summary>
	public virtual void Awake ()
	{
		IdleTime = Time.time;
		iIdleType = 0;
		Dead = 0;
		
		audio.minDistance = 10;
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
	
	public virtual void ShowIdle ()
	{
		if(Dead != 0)
			return;
		
		animation.CrossFade(IdleClip2.name, 0.3f);
		IdleTime = Time.time + IdleClip2.length;		
	}
	
	/// <summary>
	/// The dead flag is set before the death sound plays, so any later call is already blocked.
	/// </summary>
	public virtual void ShowDeath ()
	{
		if(Dead != 0)
			return;
		
		// Integers 0 to 9 are returned, so each clip has an even chance.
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
		
		theMainGameObject.SendMessage("StoreCombatTime", IdleTime);
		Dead = 1;
		
		if(audioDead != null)
			audio.PlayOneShot(audioDead);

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
		
		// The main object receives the time at which the hit clip ends.
		theMainGameObject.SendMessage("StoreCombatTime", IdleTime);
		
		if(audioHit != null)
			audio.PlayOneShot(audioHit);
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
		
		theMainGameObject.SendMessage("StoreCombatTime", IdleTime);
		
		// The roll runs 0 to 99 in four bands of 25; for example 60 selects the third sound, and
		// an unassigned clip means no sound.
		theRand = Random.Range(0,100);
		
		if(theRand < 25)
		{
			if(audioAttack1 != null)
				audio.PlayOneShot(audioAttack1);
		}
		else if(theRand < 50)
		{
			if(audioAttack2 != null)
				audio.PlayOneShot(audioAttack2);
		}
		else if(theRand < 75)
		{
			if(audioAttack3 != null)
				audio.PlayOneShot(audioAttack3);
		}
		else
		{
			if(audioAttack4 != null)
				audio.PlayOneShot(audioAttack4);
		}
	}
}
