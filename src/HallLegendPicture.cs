/*
 * Textures one hall-of-legends picture from the shared Globals object, or loads the DevScreen
 * level when none exists. The level image is always set, and the picture image only once its
 * achievement is unlocked.
 */
using UnityEngine;

[System.Serializable]
public class HallLegendPicture : MonoBehaviour 
{
	public int picNumber;
	
	private Globals theGlobalObject;
	MeshRenderer myRenderer = null;

	// Use this for initialization
	public void Start () 
	{
		// find my renderer
		myRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));		
		if( myRenderer == null )
			print ("UH, ERROR GETTING RENDERER");
		
		//find the Global Object
		theGlobalObject = (Globals)GameObject.FindObjectOfType(typeof(Globals));
		if(theGlobalObject == null)
			Application.LoadLevel("DevScreen");
		else
			SetTexture();
	}
	
	public void SetTexture()
	{
		string pic = null;
	
		if( myRenderer != null )
		{
			// GetAchievement indexes fourteen slots, so picNumber must lie in 0-13, and the result
			// follows Globals.gamePick.
			if(theGlobalObject.GetAchievement(picNumber) == 1)
			{
				pic = "hh_pic" + picNumber;
				myRenderer.materials[1].mainTexture = (Texture)Resources.Load(pic);
			}
			
			pic = "hh_level" + picNumber;
			myRenderer.materials[2].mainTexture = (Texture)Resources.Load(pic);
		}
	}
}
