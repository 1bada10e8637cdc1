using UnityEngine;

[System.Serializable]
public class ShieldBrain : EchoGameObject
{
	public float shieldEnergy;
	public int curShieldHit;
	
	public virtual void OnCollisionEnter (Collision col)
	{
		// bounce back any missles that hit the shield
		Vector3 dir = cachedTransform.position - col.transform.position;	
		ShieldHit(curShieldHit, dir, 0.25f);
		// Cycles through hit slots 0 to 3, so a fifth hit reuses slot 0.
		curShieldHit = (curShieldHit + 1) % 4;

		// reduce shield power
		shieldEnergy -= 0.1f;
		
		// if power out, shield down
		if(shieldEnergy <= 0)
			EchoFXEvent.ShieldDown_echoShader(this,0.5f,2);
	}
	
	public virtual void Start ()
	{
		// start shields at 100% power
		shieldEnergy = 1;
		curShieldHit = 0;
		
		// Application-wide frame-rate setting, made from this script.
		Application.targetFrameRate = 60;
	}
	
	public virtual void ShieldHit (int ishieldhitid, Vector3 ishootdir, float iduration)
	{
		// flash on shield where hit, pushing it out in direction of hit
		EchoFXEvent.ShieldHit_echoShader(this, ishieldhitid, ishootdir, 0.01f, 0.1f, iduration);
		
		// add some random noise to the screen for this time
		EchoFXEvent.Random_echoUV(this, iduration);
	}
}
