using UnityEngine;

[System.Serializable]
public class CubeManager : EchoPoolManager
{
	/// <summary>
	/// Static fields are shared by all instances, and the last Start to run sets them. ShootCube
	/// must not run before Start.
	/// </summary>
	static public EchoPoolList mypool = null;
	static public EchoGameObject target = null;

	static public float time = 0;
	static public float sSpeed = 0;
	
	public float speed;
	
	public CubeManager ()
	{
		// Default only. An inspector value replaces it on load.
		speed = 0.5f;
	}
	
	public virtual void Start ()
	{
		// share with other's in this instance of the script
		sSpeed = speed;
		mypool = echoObjectPool;
		
		// find the target object - used to "home" in on the target
		target = EchoGameObject.Find("target");
	}
	
	static public void ShootCube ()
	{
		// spawn a missle using EchoObjectPool to get an unused missle
		CubeBrain mybrain = mypool.GetFree() as CubeBrain;
		
		// GetFree returns null when the pool is empty, and that shot is skipped.
		if(mybrain != null)
			mybrain.Shoot(new Vector3(0,0.2f,-10), new Vector3(0,0,1), target.transform, sSpeed);
	}

	public virtual void Update ()
	{
		time += Time.deltaTime;
		
		// fire a new missle after 1 second
		if(time > 1)
		{
			time = 0;
			ShootCube();
		}
	}
}
