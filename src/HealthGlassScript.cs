using UnityEngine;

/// <summary>
/// Spinning gauge whose speed the health bar scales.
/// </summary>
[System.Serializable]
public class HealthGlassScript : MonoBehaviour 
{
	/// <summary>
	/// How fast the object should spin in degrees per second
	/// </summary>
	public float SpinSpeed;
	
	// The current spin speed
	private float CurSpinSpeed;
	
	private Transform cacheTransform;
	
	/// <summary>
	/// This should be called on awake
	/// </summary>
    public void Awake () 
	{
		// Reset the values to start
		Reset();
		
		// Cache the transform
		cacheTransform = transform;
    }
	
	/// <summary>
	/// This is the function to Reset all values back to default
	/// </summary>
    public void Reset()
	{
		CurSpinSpeed = SpinSpeed;
	}
	
	/// <summary>
	/// Allow the health bar to modify the speed
	/// </summary>
	/// <param name='theMod'>
	/// The modifier.
	/// </param>
	public void SetHealthMod (float theMod)
	{
		// Clamped to plus or minus 100 degrees per second, e.g. 30 * 4 = 120 becomes 100.
		CurSpinSpeed = SpinSpeed * theMod;
		
		if (CurSpinSpeed<=-100) CurSpinSpeed=-100;
		if (CurSpinSpeed>=100) CurSpinSpeed=100;
	}
	
	/// <summary>
	/// The Main Update that will be constantly called in game
	/// </summary>
	public void Update () 
	{
		// Rotate the object
		cacheTransform.Rotate(0,1*Time.deltaTime*CurSpinSpeed,0);
	}
	
}
