using UnityEngine;

[System.Serializable]
public class SphereBrain : EchoGameObject
{
	public virtual void Start ()
	{
		// dissolve in, wait 5 seconds, then dissolve out
		// Dissolve-in swaps material as it starts, and dissolve-out swaps again when it finishes,
		// so SwapMaterial runs twice.
		EchoFXEvent efx = EchoFXEvent.Dissolve_echoShader(this, -0.5f, 1.5f, 2.0f);
		efx.StartDelay(2.0f);
		efx.SetEventStart(SwapCallback);

		efx = EchoFXEvent.Dissolve_echoShader(this, 1.5f, -0.5f, 2.0f);
		efx.StartDelay(5.0f);
		efx.SetEventDone(delegate(bool state){SwapCallback();});
	}
	
	public virtual void SwapCallback ()
	{
		// swap shaders - notice we're not updating the scene, we're simply swapping materials
		SwapMaterial();
	}
}
