/*
 * Plays one of four assigned animation clips by name: monster and player messages cross-fade in,
 * while defeat and victory start at once.
 */
using UnityEngine;

[System.Serializable]
public class SplashElement : MonoBehaviour
{
	public AnimationClip MonsterMessage;
	public AnimationClip PlayerMessage;
	public AnimationClip DefeatMessage;
	public AnimationClip VictoryMessage;

	public virtual void Update ()
	{
	}
	
	public virtual void ShowMonsterMessage ()
	{
		animation.CrossFade(MonsterMessage.name);		
	}
	
	public virtual void ShowPlayerMessage ()
	{
		animation.CrossFade(PlayerMessage.name);		
	}
	
	public virtual void ShowDefeat ()
	{
		animation.Play(DefeatMessage.name);		
	}
	
	public virtual void ShowVictory ()
	{
		animation.Play(VictoryMessage.name);		
	}
}
