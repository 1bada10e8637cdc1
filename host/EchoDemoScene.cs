// The Echo demo scripts, together in one scene.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The camera looks along +z. The demo objects stand in two rows at z = 0, and only the two that
	/// are clicked have colliders. Behind them the missiles fly from AttackShip along the bottom to
	/// Ship1 and up the left side to Ship2, whose shield is in their way; the cubes fly up the middle
	/// from (0, 0.2, -10) to target, clear of both; the grid of cells is the backdrop.
	/// </summary>
	static void EchoDemo()
	{
		MainCamera(0, 0, -20);

		var attacker = Make("AttackShip", -8, -8, 5).AddComponent<AttackShip>();
		Look(attacker.gameObject, "attackship");
		attacker.shotSpeed = 4;
		attacker.echoPoolObject = Pooled<ShotBrain>("Missile", -8, -8, 5, 0.4f);
		attacker.echoPoolSize = 16;
		attacker.EnemyShips = new[] { Echo<SpaceShipBrain>("Ship1", 8, -8, 15), Echo<SpaceShipBrain>("Ship2", -8, 6, 15) };
		// Wide enough to catch a missile that misses and circles back (about 1.3 out at this speed).
		foreach (SpaceShipBrain ship in attacker.EnemyShips) Box(ship.gameObject, 2.5f, 2.5f, 2.5f);
		Box(Echo<ShieldBrain>("Shield", -8, 3, 12).gameObject, 5, 2, 5); // across the way to Ship2, not touching it

		var cubes = Make("CubeManager", 0, 0.2f, -10).AddComponent<CubeManager>();
		cubes.speed = 5;
		cubes.echoPoolObject = Pooled<CubeBrain>("Cube", 0, 0.2f, -10, 0.5f);
		cubes.echoPoolSize = 6;
		Box(Echo<EchoGameObject>("target", 0, 0.2f, 10).gameObject, 2, 2, 2).isTrigger = true;

		Echo<ScrollBrain1>("ScrollBrain1", -9, 5, 0);
		Echo<ScrollBrain2>("ScrollBrain2", -4.5f, 5, 0);
		Box(Echo<ScrollBrain3>("ScrollBrain3", 4.5f, 5, 0).gameObject, 3, 3, 0.2f);
		Echo<Widescreen>("Widescreen", 9, 5, 0);
		Echo<CellBrain>("CellBrain", -9, -4, 0);
		Echo<CellBrainUVSet>("CellBrainUVSet", -4.5f, -4, 0);
		Echo<RockBrain>("RockBrain", 4.5f, -4, 0);
		var sphere = Echo<SphereBrain>("SphereBrain", 9, -4, 0);
		sphere.swapMaterial = new Material("SphereBrain 1") { mainTexture = (Texture)Resources.Load("sphere_dissolve") };
		Box(Echo<OutlineByInheritance>("OutlineByInheritance", -9, 0, 0).gameObject, 2, 2, 2);

		// The copies spread over 770 by 448 units, which fill the view this far back.
		GameObject prefab = Make("Cell", 0, 0, 500);
		Look(prefab, "cell");
		prefab.SetActive(false);
		Make("CellScriptMain", 0, 0, 0).AddComponent<CellScriptMain>().prefab = prefab;
	}

	/// <summary>An object showing a texture named after it (lower case), with the Echo script T.</summary>
	static T Echo<T>(string name, float x, float y, float z) where T : EchoGameObject, new()
	{
		GameObject go = Make(name, x, y, z);
		Look(go, name.ToLower());
		return go.AddComponent<T>();
	}

	/// <summary>The inactive template a pool copies: a small box.</summary>
	static T Pooled<T>(string name, float x, float y, float z, float size) where T : EchoGameObject, new()
	{
		T brain = Echo<T>(name, x, y, z);
		Box(brain.gameObject, size, size, size);
		brain.gameObject.SetActive(false);
		return brain;
	}
}
