using UnityEngine;

[System.Serializable]
public class CellScriptMain : MonoBehaviour
{
	public  GameObject prefab;

	public virtual void Start ()
	{
		// turn the prefab on and start instantiating
		prefab.SetActive(true);
		
		int col = 0;
		int row = 0;
		GameObject go = null;
		
		// create copies in a grid sharing the prefab's material
		for(row = 0; row < 8; row++)
		{
			for(col = 0; col < 12; col++)
			{
				go = (GameObject)Instantiate(prefab);
				// Sharing one material lets a change to it affect every copy.
				go.renderer.sharedMaterial = prefab.renderer.sharedMaterial;
				go.transform.localPosition = new Vector3((col-5.5f) * 70, (row-3.5f) * 64, prefab.transform.localPosition.z);
			}
		}

		// prefab is done
		prefab.SetActive(false);
	}
}
