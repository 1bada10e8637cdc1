/*
 * Slides a menu plate down from its starting height to MoveToY on Present and back up on
 * GoBackHome, snapping to the end height once it passes it. It also sways about its y axis on
 * every frame. Int flags stand in for booleans, and callers poll IsMenuPresented and IsMenuGone,
 * which both return 0 while the plate is moving.
 */
using UnityEngine;
[System.Serializable]
public class MenuPlateScript : MonoBehaviour 
{
	public float Speed;
	public float MoveToY;
	public float RotateSpeed;
	public AudioClip audioChains;
	public AudioClip audioSelect;
	
	
	private int movingToPosition;
	private int atPresentPosition;
	private int movingBackToStart;
	private int atStartPosition;
	private int rotatingDirection;
	public float myStartY;
	
	// Use this for initialization
	public void Start () 
	{
		movingToPosition = 0;
		movingBackToStart = 0;
		
		atStartPosition = 1;
		atPresentPosition = 0;
			
		// This height is recorded once here, and Present and GoBackHome both measure travel
		// against it.
		myStartY = transform.position.y;
		
		rotatingDirection = 0;
		
		audio.minDistance = 100;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// This is checked before the upward branch, so Present wins even though it leaves
		// movingBackToStart set.
		if(movingToPosition == 1)
		{
			transform.Translate(0,-1*Time.deltaTime*Speed,0);
			if(transform.position.y <= MoveToY)
			{
				movingToPosition = 0;
				movingBackToStart = 0;
				atPresentPosition = 1;
				
				Vector3 tempPos = transform.position;
				tempPos.y = MoveToY;
				transform.position = tempPos;
			}
		}else if(movingBackToStart == 1)
		{
			transform.Translate(0,1*Time.deltaTime*Speed,0);
			if(transform.position.y >= myStartY)
			{
				movingBackToStart = 0;
				atStartPosition = 1;
				
				Vector3 tempPos = transform.position;
				tempPos.y = myStartY;
				transform.position = tempPos;
			}
		}
		
		// Sways between local y angles 178 and 182, reversing direction once either bound is
		// crossed.
		if (rotatingDirection == 0)
		{
			transform.Rotate(0,-1*Time.deltaTime * RotateSpeed,0);
			if(transform.localEulerAngles.y < 178)
				rotatingDirection = 1;
			
		}else
		{
			transform.Rotate(0,1*Time.deltaTime * RotateSpeed,0);
			if(transform.localEulerAngles.y > 182)
				rotatingDirection = 0;
		}
	}
	
	public int IsMenuPresented()
	{
		return atPresentPosition;
	}
	
	public int IsMenuGone()
	{
		return atStartPosition;
	}
	
	/// <summary>
	/// Function called to start moving this object onto the table
	/// </summary>
	public void Present()
	{
		movingToPosition = 1;
		
		// Starts from the start height, so a plate caught mid-climb restarts the full descent.
		Vector3 tempPos = transform.position;
		tempPos.y = myStartY;
		transform.position = tempPos;
		
		atPresentPosition = 0;
		atStartPosition = 0;
		
		audio.PlayOneShot(audioChains);
	}
	
	/// <summary>
	/// Function called to start moving this object back off the table
	/// </summary>
	public void GoBackHome()
	{
		movingToPosition = 0;
		movingBackToStart = 1;
		
		// Snaps to the presented height first, so the climb always covers the full distance.
		Vector3 tempPos = transform.position;
		tempPos.y = MoveToY;
		transform.position = tempPos;
		
		atStartPosition = 0;
		atPresentPosition = 0;
	}
}
