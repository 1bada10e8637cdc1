using UnityEngine;

[System.Serializable]
public class AttackShip : EchoPoolManager
{
	static public EchoPoolList mypool = null;
	
	public float shotSpeed; // speed of the missle
	public SpaceShipBrain[] EnemyShips; // attack targets
	
	public float delay;
	
	public AttackShip ()
	{
		shotSpeed = 0.1f;
	}
	
	public virtual void Update ()
	{
		delay += Time.deltaTime;
		
		// fire a new missle at random target, after 1/2 second
		if(delay > 0.5f)
		{
			delay = 0;
			Shoot();
		}
	}
	
	public virtual void Shoot ()
	{
		// spawn a missle, using EchoPoolManager to find an unused missle
		ShotBrain missle = echoObjectPool.GetFree() as ShotBrain;
		
		// give the pooled missle object the start position, direction to fire, the target, and speed
		if(missle != null)
			missle.Shoot(transform.position, new Vector3(Random.Range(-1.0f,1.0f),Random.Range(-1.0f,1.0f), 1), EnemyShips[Random.Range(0,2)].transform, shotSpeed);
	}
}
