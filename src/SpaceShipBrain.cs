using UnityEngine;

[System.Serializable]
public class SpaceShipBrain : EchoGameObject
{
	/// <summary>
	/// Set only in Start, so a reactivated ship keeps its remaining count.
	/// </summary>
	public int hitPoints; // how many hits it can take before it's deactivated

	public virtual void OnCollisionEnter (Collision col)
	{
		// shake, then flash out the ship using Line filter
		EchoFXEvent efx = EchoFXEvent.ShakeGameObject(cachedTransform, 0.01f, 0.3f);
		// Every collision shakes the ship and flashes the filter, including the one that
		// deactivates it.
		efx.AddFilter(EchoFilter.Line, 0.5f, 1.0f);

		hitPoints--;
		if(hitPoints <= 0)
			EchoActive(false);	
	}
	
	public virtual void Start ()
	{
		hitPoints = 8; // ship can take 8 hits before it's deactivated
	}
}
