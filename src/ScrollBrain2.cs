using UnityEngine;

[System.Serializable]
public class ScrollBrain2 : EchoGameObject
{
	public virtual void Start ()
	{
		// set up grid for horizontally scrolling sprite as 256, 1 frames (horizontal)
		UVSetMakeScrollH(0.375f, 256);
		// Negative rate plays backwards. 256 frames at 120 fps is about 2.1 seconds per pass.
		EchoFXEvent.CellAnimate_UVSet(this, 0, 256, -120);  // start frame 0, 256 frames, backwards 120 frames per second
	}
}
