// The Echo demo scripts, together in one scene.
using UnityEngine;

public static partial class Scenes
{
	static void EchoDemo() { }
}
