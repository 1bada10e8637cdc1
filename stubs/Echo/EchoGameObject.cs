// Small replacement for the Echo effects package, written from the demo scripts that call it: only
// the members they use. It draws nothing; it sets the renderer and material values that the effects
// would show, and the host's show command prints them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EchoGameObject : MonoBehaviour
{
	/// <summary>The second material that SwapMaterial trades places with the renderer's own.</summary>
	public Material swapMaterial;

	float cellWidth, cellHeight;
	int cellColumns;
	int cellFrames = 1;

	public Transform cachedTransform { get { return transform; } }

	/// <summary>Turns the renderer and the object on or off, so that a pool can hand it out again.</summary>
	public void EchoActive(bool state)
	{
		renderer.enabled = state;
		gameObject.SetActive(state);
	}

	public void Outline(bool state) { renderer.material.SetFloat("_Outline", state ? 1 : 0); }

	/// <summary>A grid of frames on the texture: cells of the given size, so many to a row.</summary>
	public void UVSetMake(float width, float height, int columns, int frames)
	{
		cellWidth = width;
		cellHeight = height;
		cellColumns = columns;
		cellFrames = frames;
		renderer.material.mainTextureScale = new Vector2(width, height);
	}

	/// <summary>One row of frames, each a step of 1/frames across a window of the given width.</summary>
	public void UVSetMakeScrollH(float width, int frames)
	{
		UVSetMake(1f / frames, 1, frames, frames);
		renderer.material.mainTextureScale = new Vector2(width, 1);
	}

	/// <summary>One column of frames, each a step of 1/frames down a window of the given height.</summary>
	public void UVSetMakeScrollV(float height, int frames)
	{
		UVSetMake(1, 1f / frames, 1, frames);
		renderer.material.mainTextureScale = new Vector2(1, height);
	}

	/// <summary>Moves the texture offset to that frame of the grid, counting rows from the top.</summary>
	public void UVSet(int frame)
	{
		Material m = renderer.material;
		frame %= cellFrames;
		int column = frame % cellColumns, row = frame / cellColumns;
		m.mainTextureOffset = new Vector2(column * cellWidth, 1 - m.mainTextureScale.y - row * cellHeight);
	}

	public void SwapMaterial()
	{
		Material own = renderer.material;
		renderer.material = swapMaterial;
		swapMaterial = own;
	}

	public static EchoGameObject Find(string name)
	{
		return FindObjectsOfType(typeof(EchoGameObject)).Cast<EchoGameObject>().FirstOrDefault(e => e.name == name);
	}
}

/// <summary>Fills its pool with copies of the pooled object when it wakes, all turned off.</summary>
public class EchoPoolManager : MonoBehaviour
{
	public EchoGameObject echoPoolObject;
	public int echoPoolSize;
	public EchoPoolList echoObjectPool;

	public void Awake()
	{
		echoObjectPool = new EchoPoolList();
		for (int i = 0; i < echoPoolSize; i++)
		{
			var copy = (EchoGameObject)Instantiate(echoPoolObject);
			copy.EchoActive(false);
			echoObjectPool.objects.Add(copy);
		}
	}
}

public class EchoPoolList
{
	internal readonly List<EchoGameObject> objects = new List<EchoGameObject>();

	/// <summary>A pooled object that is off, or null when all are in use.</summary>
	public EchoGameObject GetFree() { return objects.FirstOrDefault(o => !o.gameObject.activeSelf); }
}

public enum EchoFilter { Line }
