using UnityEngine;

/// <summary>
/// Gallery camera that glides between paired Loc and Target points; both arrays are indexed by
/// lookingAt, so they must stay the same length.
/// </summary>
[System.Serializable]
public class HallLegendsScript : MonoBehaviour 
{
	
	// All the Legend Points That Can Be Viewed
	public GameObject[] Loc;
	
	// All the Legend Target Points That Can Be Looked At
	public GameObject[] Target;
	
	// Light
	public Light LookingLight;
	
	// Rot Speed
	public float rotSpeed;
	
	// Move Speed
	public float moveSpeed;
	
	private int lookingAt;
	
	// esier clicing
	private RaycastHit hit;
	private GameObject ButtonHit;
	private Ray ray;
	private int lastMoved;
	
	
	public void Awake()
	{
		// Starts on the last entry, derived from Target while the cycling below wraps on
		// Loc.Length.
		lookingAt = Target.Length - 1;
		lastMoved = 0;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// to point the camera towards the position
		LookingLight.gameObject.transform.LookAt(Target[lookingAt].transform.position);
	
		//rotate the camera to look at the target
		camera.transform.rotation = Quaternion.Slerp(camera.transform.rotation,
												    LookingLight.gameObject.transform.rotation,
												    Time.deltaTime * rotSpeed);
		
		// move the camera to the position
		camera.transform.position = Vector3.Lerp(camera.transform.position,
												Loc[lookingAt].transform.position,
												Time.deltaTime * moveSpeed);
		
		// Look for mouse clicks, the apps way handling buttons is messy but works..
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton (0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);		
			if (Physics.Raycast (ray, out hit, Mathf.Infinity))
			{
				ButtonHit = hit.transform.gameObject;
				
				if( ButtonHit != null )
				{
					if( ButtonHit.name == "Next" )
					{
						// One-second debounce on a held button: lastMoved is rounded down, e.g. a
						// click at 4.7s blocks until Time.time passes 5.
						if( Time.time > lastMoved)
						{
							lookingAt++;
							if ( lookingAt == Loc.Length)
								lookingAt = 0;
							
							lastMoved = (int)Time.time + 1;
						}
						
					}else if( ButtonHit.name == "Prev" )
					{
						if( Time.time > lastMoved)
						{
							lookingAt--;
							if( lookingAt < 0 )
								lookingAt = Loc.Length - 1;
						
							lastMoved = (int)Time.time + 1;
						}
					}else if( ButtonHit.name == "Exit" )
					{
						Application.LoadLevel("MainMenu");
					}
				}
			}
		}
	}
}
