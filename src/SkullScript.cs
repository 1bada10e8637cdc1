/*
 * Spins the object 150 degrees per second about its local z axis and, after Drop, moves it down 25
 * units per second in world space until a deadline; ResetSkull restores the height saved in Awake
 * and clears the drop state.
 */
using UnityEngine;

[System.Serializable]
public class SkullScript : MonoBehaviour
{
	private float myStartY;
	private int isDropping;
	private int doneDropping;
	private int dropTimer;
	private Transform cacheTransform;

	public virtual void Awake ()
	{
		cacheTransform = transform;
		myStartY = transform.position.y;
	}

	public virtual void ResetSkull () {
		Vector3 position = cacheTransform.position;
		position.y = myStartY;
		cacheTransform.position = position;
		isDropping = 0;
		doneDropping = 0;
		dropTimer = 0;
	}

	public virtual void Drop () {
		// The int cast truncates the deadline: Drop at time 3.7 gives 13, so the fall lasts 9.3
		// seconds.
		dropTimer = (int)(Time.time + 10);
		isDropping = 1;
	}

	public virtual void Update () {	
		cacheTransform.Rotate (0, 0, 1 * Time.deltaTime * 150);

		if (isDropping == 1)	{
			cacheTransform.Translate(0, -1 * Time.deltaTime * 25, 0, Space.World);

			if ( Time.time > dropTimer)	{
				doneDropping = 1;
				isDropping = 0;
			}
		}		
	}
}
