using UnityEngine;

[System.Serializable]
public class ShotBrain : EchoGameObject
{
	[HideInInspector]
	public Transform targetTransform; // game target
	
	[HideInInspector]
	public float speed; // missle speed
	
	public virtual void OnCollisionEnter (Collision col)
	{
		// hit the target, deactivate ourselves
		EchoActive(false);
	}
	
	public virtual void Shoot (Vector3 istartpos, Vector3 idirection, Transform itargettransform, float ispeed)
	{
		// sanity check: target could be destroyed
		if(! itargettransform.gameObject.activeSelf)
			return;
		
		// activate here
		EchoActive(true);
		
		// spaceship shooter script calls this to create a missle, saving the speed and direction in memory
		cachedTransform.position = istartpos;
		cachedTransform.rotation = Quaternion.LookRotation(idirection);
		speed = ispeed;
		targetTransform = itargettransform;
	}
	
	public virtual void Update ()
	{
		// move missle toward target
		if(renderer.enabled == false)
			return;
		
		cachedTransform.Translate(Vector3.forward * Time.deltaTime * speed);
		
		Quaternion rot = Quaternion.LookRotation(targetTransform.position - cachedTransform.position);
		// Turn factor 2.0 homes far tighter than CubeBrain's 0.5.
		cachedTransform.rotation = Quaternion.Slerp(cachedTransform.rotation, rot, Time.deltaTime * 2.0f);
	}
}
