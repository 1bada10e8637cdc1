using UnityEngine;

[System.Serializable]
public class ScrollBrain3 : EchoGameObject
{
	public EchoFXEvent efx;
	public float delay;
	public float framerate;
	
	public ScrollBrain3 ()
	{
		framerate = 120;
	}
	
	public virtual void Start ()
	{
		// set up grid for vertically scrolling sprite as 1, 256 frames (vertical)
		UVSetMakeScrollV(0.75f, 256);
		efx = EchoFXEvent.CellAnimate_UVSet(this, 0, 256, 120);
		
		// set efx speed and dampen speed changes, so framerate doesn't jump
		efx.UVSetSpeed(framerate);
		// Damping smooths speed changes so the rate does not jump between 120, 0 and -120.
		efx.UVSetDamp(2);
	}
	
	public virtual void OnMouseDown ()
	{
		framerate = 0;
		efx.UVSetSpeed(framerate);
	}
	
	public virtual void OnMouseUp ()
	{
		// Always resumes forward at 120, even if it was running in reverse before the press, and
		// runs a full six seconds before the next reverse.
		framerate = 120;
		delay = 0;
		efx.UVSetSpeed(framerate);		
	}
	
	public virtual void Update ()
	{
		delay += Time.deltaTime;
		
		// after 6 seconds, throw it in reverse
		if(delay > 6.0f && ! Mathf.Approximately(framerate, 0))
		{
			delay = 0;
			framerate *= -1;
			efx.UVSetSpeed(framerate);
		}
	}
}
