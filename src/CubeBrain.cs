using UnityEngine;

[System.Serializable]
public class CubeBrain : EchoGameObject
{
	[HideInInspector]
	public Transform targetTransform; // target
	
	[HideInInspector]
	public float speed; // travel speed
	
	/// <summary>
	/// Any trigger contact deactivates the cube, which lets the pool hand it out again.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col)
	{
		// deactivate here
		EchoActive(false);
	}
	
	/// <summary>
	/// Pool entry point. Activates the cube, then sets position, heading, speed and target, which
	/// Update needs while the renderer is enabled.
	/// </summary>
	public virtual void Shoot (Vector3 istartpos, Vector3 idirection, Transform itargettransform, float ispeed)
	{
		// activate here
		EchoActive(true);
		
		// the cube manager calls this to launch a missle, saving the speed and direction in memory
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
		// Low turn factor of 0.5 per second makes missiles curve gradually toward the target.
		cachedTransform.rotation = Quaternion.Slerp(cachedTransform.rotation, rot, Time.deltaTime * 0.5f);
	}
}
