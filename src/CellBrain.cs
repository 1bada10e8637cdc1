/*
 * Starts a blended cell animation effect on this object once, using fixed numeric settings.
 */
using UnityEngine;

[System.Serializable]
public class CellBrain : EchoGameObject
{
	public virtual void Start ()
	{
		// blended cell animation
		EchoFXEvent.CellAnimateBlend_echoUV(this, 0.25f, 0.25f, 4, 0, 16, 0.55f);		
	}
}
