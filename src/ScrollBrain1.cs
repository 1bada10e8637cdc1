using UnityEngine;

[System.Serializable]
public class ScrollBrain1 : EchoGameObject
{
	public virtual void Start ()
	{
		// set up grid for horizontally scrolling sprite as 512, 1 frames (horizontal)
		UVSetMakeScrollH(0.4375f, 512);
		// 512 frames at 60 fps is about 8.5 seconds per pass.
		EchoFXEvent.CellAnimate_UVSet(this, 0, 512, 60); // start frame 0, 512 frames, 60 frames per second
	}
}
