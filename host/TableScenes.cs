// The card table of Towers and Elevens.
using UnityEngine;

public static partial class Scenes
{
	static void TowerAttack() { }
	static void Elevens() { }
}
