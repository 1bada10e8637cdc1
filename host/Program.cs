// The start: a console program doing Unity's part. It loads a scene, then plays it from typed
// commands, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "DevScreen";
		for (int i = 0; i < args.Length; i++)
		{
			// "--seed N" seeds the random numbers before the scene is built; any other argument is
			// taken as the scene name, and the last one wins.
			if (args[i] == "--seed" && i + 1 < args.Length) UnityEngine.Random.seed = int.Parse(args[++i]);
			else scene = args[i];
		}
		Scenes.Register();
		Engine.Start(scene);
		string line;
		// A command that throws is printed as an error and the loop goes on; Application.Quit sets
		// Engine.quitting, which ends it.
		while (!Engine.quitting && (line = Console.ReadLine()) != null)
		{
			try { Command(line.Trim()); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		return 0;
	}

	/// <summary>Carries out one typed command.</summary>
	public static void Command(string line)
	{
		// At most two parts: the verb, then the rest with its inner spaces kept, so "click Main
		// Camera" gives verb "click" and rest "Main Camera".
		string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "", rest = words.Length > 1 ? words[1].Trim() : "";
		switch (verb)
		{
			case "": break;
			// Release steps one more frame itself, so a click spans two frames: down in the first,
			// up in the second.
			case "click": Press(rest); Frames(1); Release(); break;
			case "press": Press(rest); Frames(1); break;
			case "release": Release(); break;
			case "key":
				// The key name is matched without regard to case and held down for exactly one
				// frame.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), rest, true);
				Input.SetKey(key, true);
				Frames(1);
				Input.SetKey(key, false);
				break;
			// Seconds become whole frames of Engine.FrameTime, e.g. "wait 0.5" is 0.5 / 0.02 = 25
			// frames; under 0.01 seconds rounds to none.
			case "wait": Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.FrameTime)); break;
			case "show": Console.Write(Show()); break;
			default: throw new ArgumentException("unknown command '" + verb + "' (click, press, release, key, wait, show)");
		}
	}

	static void Frames(int count)
	{
		// Stops early once a frame has quit the game.
		for (int i = 0; i < count && !Engine.quitting; i++) Engine.Step();
	}

	/// <summary>Moves the mouse onto the active object of that name and holds button 0 down.</summary>
	static void Press(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) throw new ArgumentException("no active object named '" + name + "'");
		// The mouse goes to where the object's position projects on the screen.
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.SetMouseButton(true);
	}

	static void Release()
	{
		Input.SetMouseButton(false);
		// The frame lets the mouse-up be sent to the object that was pressed.
		Frames(1);
	}

	/// <summary>The screen as text: the scene and time, then each active object that shows something.</summary>
	public static string Show()
	{
		var text = new System.Text.StringBuilder();
		text.AppendFormat(CultureInfo.InvariantCulture, "scene {0} time {1:0.00}\n", Application.loadedLevelName, Time.time);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject))
		{
			Renderer r = go.GetComponent<Renderer>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			// Objects with neither an enabled renderer nor a text mesh show nothing and are
			// skipped.
			if ((r == null || !r.enabled) && mesh == null) continue;
			Transform t = go.transform;
			text.AppendFormat("{0} at {1} rot {2} scale {3}", go.name, t.position, t.eulerAngles, t.localScale);
			if (mesh != null) text.AppendFormat(" text \"{0}\"", mesh.text);
			if (r != null && r.enabled)
				text.Append(" [" + string.Join(", ", r.materials.Select(Describe)) + "]");
			Animation anim = go.GetComponent<Animation>();
			if (anim != null && anim.playing != null) text.Append(" playing " + anim.playing);
			text.Append('\n');
		}
		return text.ToString();
	}

	static string Describe(Material m)
	{
		if (m == null) return "none";
		string s = m.mainTexture == null ? "blank" : m.mainTexture.name;
		if (m.color != Color.white) s += " " + m.color;
		if (m.mainTextureOffset.x != 0 || m.mainTextureOffset.y != 0) s += " offset " + m.mainTextureOffset;
		if (m.mainTextureScale.x != 1 || m.mainTextureScale.y != 1) s += " tiling " + m.mainTextureScale;
		// A value whose y, z and w are zero prints as one number, e.g. _Dissolve=0.5; any other
		// prints as the whole vector.
		foreach (var v in m.values) s += " " + v.Key + "=" + (v.Value.y == 0 && v.Value.z == 0 && v.Value.w == 0 ? v.Value.x.ToString("0.###") : v.Value.ToString());
		return s;
	}
}
