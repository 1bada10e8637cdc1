// Plain stand-in for the Unity engine: the frame loop, scene loading, messages, Time and
// Application. The host registers one builder per scene and steps the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static string levelToLoad;

		/// <summary>The fixed time step of one frame, in seconds.</summary>
		public const float FrameTime = 0.02f;

		public static bool quitting { get; internal set; }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Clears everything, kept objects too, sets the clock to zero and loads the scene.</summary>
		public static void Start(string sceneName)
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			doomed.Clear();
			Time.time = 0;
			quitting = false;
			Input.Release();
			Physics.Reset();
			Load(sceneName);
		}

		static void Load(string sceneName)
		{
			Action builder;
			if (!scenes.TryGetValue(sceneName, out builder))
			{
				Console.WriteLine("Level '" + sceneName + "' couldn't be loaded: no such scene");
				return;
			}
			foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.keptOnLoad).ToList())
				DestroyNow(go);
			Application.loadedLevelName = sceneName;
			Console.WriteLine("Loaded scene " + sceneName);
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToList())
				go.AwakeTree();
		}

		internal static void LoadAtEndOfFrame(string sceneName) { levelToLoad = sceneName; }

		/// <summary>Runs one frame: Start, mouse events, Update, contacts, due destroys, then a pending load.</summary>
		public static void Step()
		{
			Time.time += FrameTime;
			Time.deltaTime = FrameTime;
			foreach (Behaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			Input.SendMouseEvents();
			foreach (Behaviour b in Live())
				if (b.started && Alive(b))
					Call(b, "Update");
			Physics.SendContacts();
			foreach (var entry in doomed.Where(e => e.Value <= Time.time).ToList())
			{
				doomed.Remove(entry);
				DestroyNow(entry.Key);
			}
			Input.EndFrame();
			if (levelToLoad != null)
			{
				string next = levelToLoad;
				levelToLoad = null;
				Load(next);
			}
		}

		static bool Alive(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<Behaviour> Live()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Behaviour>()).Where(Alive).ToList();
		}

		internal static void DestroyLater(Object obj, float when) { doomed.Add(new KeyValuePair<Object, float>(obj, when)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if (go == null)
			{
				var c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToList())
				DestroyNow(child.gameObject);
			go.transform.SetParent(null);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>The methods of that name a component's class declares or inherits, nearest first.</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (!methods.TryGetValue((type, name), out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && list.All(k => k.GetBaseDefinition() != m.GetBaseDefinition())));
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls a message method if the component has one; an exception is printed and play goes on.</summary>
		internal static bool Call(Component c, string name, object[] args = null)
		{
			int count = args == null ? 0 : args.Length;
			MethodInfo m = Methods(c.GetType(), name).FirstOrDefault(k => k.GetParameters().Length == count);
			if (m == null) return false;
			try
			{
				if (count == 1)
				{
					Type p = m.GetParameters()[0].ParameterType;
					if (args[0] != null && !p.IsInstanceOfType(args[0]))
						args = new[] { Convert.ChangeType(args[0], p) };
				}
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
			return true;
		}

		/// <summary>Calls the method of that name on each script of an active object.</summary>
		internal static void Send(GameObject go, string name, object[] args, bool requireReceiver = true)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour) received |= Call(c, name, args);
			if (!received && requireReceiver)
				Console.WriteLine("SendMessage " + name + " has no receiver!");
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; }

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.LoadAtEndOfFrame(name); }
		public static void Quit() { Engine.quitting = true; }

		/// <summary>Prints the address; nothing is opened here.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public class HideInInspector : Attribute { }
}
