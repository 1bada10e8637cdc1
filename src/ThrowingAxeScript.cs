/*
 * Throws a weapon at a target: ThrowWeapon aims it once, then Update moves it forward 25 units a
 * second until ResetWeapon.
 */
using UnityEngine;

[System.Serializable]
public class ThrowingAxeScript : MonoBehaviour
{
	public GameObject theTarget;
	public int isThrowing;
	
	public virtual void ResetWeapon ()
	{
		isThrowing = 0;
	}
	
	public virtual void ThrowWeapon (GameObject throwingat)
	{
		// Calls made while a throw is under way are ignored.
		if(isThrowing == 0)
		{
			theTarget = throwingat;
			isThrowing = 1;
			transform.LookAt(theTarget.transform);
		}
	}
	
	public virtual void Update ()
	{	
		if(isThrowing == 1)
			transform.Translate(Vector3.forward * Time.deltaTime * 25);
	}
}
