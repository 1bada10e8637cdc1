using UnityEngine;

[System.Serializable]
public class RockBrain : EchoGameObject
{
	public virtual void Start ()
	{
		// continuous rotating of image
		// Only the fourth component is non-zero.
		EchoFXEvent.Scroll_echoUV(this, new Vector4(0,0,0,0.01f));
	}
	
	public virtual void Update ()
	{
		// rotate the sphere
		cachedTransform.Rotate(new Vector3(0, Time.deltaTime * 0.8f, 0));
	}
}
