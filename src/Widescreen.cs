using UnityEngine;

[System.Serializable]
public class Widescreen : EchoGameObject
{
	public virtual void Start ()
	{
		// Two scrollers run together. The second also takes the main texture's tiling and offset.
		EchoFXEvent.Scroll_echoUV(this, new Vector4(0.01f,0,0.02f,0));
		
		// add a second EchoUV scroller that uses the main texture's tiling and offset
		EchoFXEvent efx = EchoFXEvent.Scroll_echoUV(this, new Vector4(0.001f,0,0,0));
		efx.Use_MainTex_ST();
	}
}
