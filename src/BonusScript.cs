/*
 * Shows a bonus marker whose texture reflects a level from 1 to 3, hides it for level 0, and
 * swings it back and forth about the world vertical axis every frame.
 */
using UnityEngine;

[System.Serializable]
public class BonusScript : MonoBehaviour {
				public Texture LevelOne;
				public Texture LevelTwo;
				public Texture LevelThree;
				public float RotateSpeed;
				private MeshRenderer myRenderer;
				private int rotatingDirection;
				
	public virtual void Awake ()
	{
		myRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		rotatingDirection = 0;
	}
	
	public virtual void Reset ()
	{
		rotatingDirection = 0;
		gameObject.active = false;
	}
	
	public virtual void ShowBonus (int level)
	{
		// Awake caches the renderer, so an object without a MeshRenderer only logs here and is
		// left unchanged.
		if (myRenderer == null)
		{
			print("Bonus renderer is NULL!");
			return;
		}
		
		// Level 0 hides the object, and any level outside 0 to 3 changes nothing.
		if (level == 0)
		{
			gameObject.active = false;
		}
		else if (level == 1)
		{
			myRenderer.materials[0].mainTexture = LevelOne;
		}
		else if (level == 2)
		{
			myRenderer.materials[0].mainTexture = LevelTwo;
		}
		else if (level == 3)
		{
			myRenderer.materials[0].mainTexture = LevelThree;
		}
	}
	
	public virtual void Update ()
	{
		// Direction 0 turns toward smaller yaw until the yaw drops below 178 degrees. Direction 1
		// then turns back until it passes 182, so the marker wobbles about 180 degrees at
		// RotateSpeed degrees per second.
		if (rotatingDirection == 0)
		{
			transform.Rotate(0, -1 * Time.deltaTime * RotateSpeed, 0, Space.World);
			if (transform.localEulerAngles.y < 178)
			{
				rotatingDirection = 1;
			}
			return;
		}
		
		transform.Rotate(0, 1 * Time.deltaTime * RotateSpeed, 0, Space.World);
		if (transform.localEulerAngles.y > 182)
		{
			rotatingDirection = 0;
		}
	}
}
