/*
 * Shows an outline on the object while the mouse button is held on it.
 */
using UnityEngine;

[System.Serializable]
public class OutlineByInheritance : EchoGameObject
{
	public virtual void OnMouseDown ()
	{
		Outline(true);
	}

	public virtual void OnMouseUp ()
	{
		Outline(false);
	}
}
