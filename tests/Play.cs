// Runs the game as the host does: the host's scene builders on the engine stand-in, with
// preferences in a file of the test's own and typed commands.
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>Points PlayerPrefs at a new, empty file and gives its path.</summary>
	public static string FreshPrefs()
	{
		return PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
	}

	/// <summary>Starts the scene on the preferences file given, or a fresh one, and a fixed seed.</summary>
	public static void Start(string scene, string prefs = null)
	{
		PlayerPrefs.path = prefs ?? FreshPrefs();
		UnityEngine.Random.seed = 7;
		Scenes.Register();
		Engine.Start(scene);
	}

	/// <summary>Boots through DevScreen, as the game always does, then loads the scene with that game picked.</summary>
	public static Globals Boot(string scene, GamePicks pick, string prefs = null)
	{
		Start("DevScreen", prefs);
		var globals = Find<Globals>();
		globals.gamePick = pick;
		Application.LoadLevel(scene);
		Engine.Step();
		return globals;
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	public static T Find<T>() where T : Component
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
