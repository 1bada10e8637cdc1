/*
 * Splash screen that loads MainMenu when any key is held or three seconds after it starts,
 * whichever comes first.
 */
using UnityEngine;

[System.Serializable]
public class DevScreenScript : MonoBehaviour {
		private float myTimeOut;
	
	public virtual void Start ()
	{
		myTimeOut = Time.time + 3;
	}

	public virtual void Update ()
	{
		if (Input.anyKey == true)
		{
			LoadGame();
			return;
		}
		
		if (Time.time > myTimeOut)
		{
			LoadGame();
			return;
		}
	}
	
	public virtual void LoadGame ()
	{
		Application.LoadLevel("MainMenu");
	}
}
