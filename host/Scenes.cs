// The scenes, built in code as Unity would load them from the scene files this project doesn't
// have: each builder makes the plainest objects the scripts use and sets every field they read.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("DevScreen", DevScreen);
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("TowerAttack", TowerAttack);
		Engine.RegisterScene("Elevens", Elevens);
		Engine.RegisterScene("HallLegends", HallLegends);
		Engine.RegisterScene("EchoDemo", EchoDemo);
	}

	static GameObject Make(string name, float x, float y, float z, Transform parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A renderer with one material for each texture name; a null name leaves that material blank.</summary>
	static MeshRenderer Look(GameObject go, params string[] textures)
	{
		var r = go.AddComponent<MeshRenderer>();
		r.materials = new Material[textures.Length];
		for (int i = 0; i < textures.Length; i++)
			r.materials[i] = new Material(go.name + " " + i) { mainTexture = (Texture)Resources.Load(textures[i]) };
		return r;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	static TextMesh Text(string name, string text, float x, float y, float z, Transform parent = null)
	{
		var mesh = Make(name, x, y, z, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>The main camera at that spot, looking along +z.</summary>
	static Camera MainCamera(float x, float y, float z)
	{
		return Make("Main Camera", x, y, z).AddComponent<Camera>();
	}

	/// <summary>The art and sound are missing: blank clips named after what they stand for.</summary>
	static AudioClip Sound(string name) { return new AudioClip(name); }
	static AnimationClip Clip(string name, float length) { return new AnimationClip(name, length); }
}
