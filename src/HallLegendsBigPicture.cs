/*
 * Puts the portrait texture for the current game pick from the shared Globals object onto the
 * first material of this mesh. If no Globals object exists, Start loads the DevScreen level
 * instead.
 */
using UnityEngine;

[System.Serializable]
public class HallLegendsBigPicture : MonoBehaviour 
{
	public int picNumber;
	
	private Globals theGlobalObject;
	private MeshRenderer myRenderer;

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
	
		// Skipped when Start found no MeshRenderer, so a missing renderer only prints a message.
		if( myRenderer != null )
		{
			if(theGlobalObject.gamePick == GamePicks.Towers)
				pic = "level_portrait_tower";
			else if (theGlobalObject.gamePick == GamePicks.Elevens)
				pic = "level_portrait_elevens";
			else if (theGlobalObject.gamePick == GamePicks.TwentyOnes)
				pic = "level_portrait_21";
			
			myRenderer.materials[0].mainTexture = (Texture)Resources.Load(pic);
		}
	}
}
