using UnityEngine;

[System.Serializable]
public class CellBrainUVSet : EchoGameObject
{	
	float _time = 0;
	
	public virtual void Start ()
	{
		// set up grid via code
		UVSetMake(0.5f, 0.5f, 2, 4);
	}

	public virtual void Update ()
	{
		// Time is reset to zero rather than reduced, so leftover time is dropped and the rate
		// stays slightly under 10 fps.
		_time += Time.deltaTime;
		
		// update at approximately 10 fps
		if(_time > 0.1f)
		{
			_time = 0;
			// choose a random frame using UVSetMake initialized grid
			UVSet(Random.Range(0,4));
		}
	}
}
