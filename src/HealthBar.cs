/*
 * Shows health as this object's z scale and drives the health glass spin from TakeHealth.
 * SetHealthMax must run before ResetBar, which copies the maximum into current health.
 */
using UnityEngine;

[System.Serializable]
public class HealthBar : MonoBehaviour 
{
	public HealthGlassScript HealthTubeScript;
	
	private float HealthMax;
	private float HealthCur;
	private float HealthScale;

	

	
    public void Awake () 
	{
		ResetBar();
	}
	
	public void Update () 
	{
		// Limit to 0 - 1
		HealthScale = HealthCur / HealthMax;
		// The negated test also maps NaN from 0/0 to zero. For example, 25 of 100 gives a z scale
		// of 0.25.
		if(!(HealthScale >= 0))
			HealthScale = 0;
		
		// Adjust the size of the health object
		Vector3 tempScale = transform.localScale;
		tempScale.z = HealthScale;
		transform.localScale = tempScale;
	}
	
	public void ResetBar()
	{
		HealthCur = HealthMax;
		HealthTubeScript.Reset();
	}
	
	public float GetCurrentHealth()
	{
		return HealthCur;
	}
	
	public void TakeHealth(float theValue)
	{
		HealthCur -= theValue;
		
		if( HealthCur < 0)
			HealthCur = 0;
		
		// This is the inverse ratio: 25 of 100 gives 4, four times the glass base spin. Update
		// overwrites this field on the next frame.
		HealthScale = HealthMax / HealthCur;
		
		if( HealthCur <= 0 )
			HealthTubeScript.SetHealthMod(0);
		else
			HealthTubeScript.SetHealthMod(HealthScale);
	}
	
	public void SetHealthCur(float theValue)
	{
		HealthCur = theValue;
	}
	
	public void SetHealthMax(float theValue)
	{
		HealthMax = theValue;
	}

	
	
}
