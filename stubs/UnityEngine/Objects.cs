// Plain stand-in for the Unity engine: objects, components and the transform hierarchy. Only the
// members the game, stubs/Echo and host/ call, doing enough that the game's own logic runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Unity 4's own copy made by Instantiate; the clone's references are remapped afterwards.</summary>
		internal virtual Object Copy() { return (Object)MemberwiseClone(); }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		/// <summary>
		/// Unity's Equals treats a destroyed object as equal to null, as == does; this stub
		/// compares references only.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Unity adds the type name in brackets after the name; this stub gives the name alone.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneTree(null, map);
			clone.name = source.name + "(Clone)";
			foreach (Object copy in map.Values)
				copy.Remap(map);
			if (clone.activeInHierarchy && !Engine.building)
				clone.AwakeTree();
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		/// <summary>Points every field of a clone that named part of the original at the matching clone.</summary>
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object found;
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(this) is Object o && map.TryGetValue(o, out found))
						f.SetValue(this, found);
				}
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float delay) { if (obj) Engine.DestroyLater(obj, Time.time + delay); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		/// <summary>Active objects in creation order, in an array of the type asked for, as Unity gives it.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are searched, so asking for GameObject gives an empty array, where
			// Unity returns the objects.
			var found = Engine.objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.Where(type.IsInstanceOfType)).ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool activeSelfValue = true;
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		/// <summary>A bare object for Instantiate, which registers it and copies its components itself.</summary>
		GameObject(bool bare) { }

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Unity 4's name: reads activeInHierarchy, sets this object alone.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			if (activeInHierarchy && !Engine.building) AwakeTree();
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToList())
				child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		/// <summary>Awakes each component of this object and its active children that has not woken yet.</summary>
		internal void AwakeTree()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToList())
				if (!c.awoken && !c.destroyed)
				{
					c.awoken = true;
					Engine.Call(c, "Awake");
				}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.AwakeTree();
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Unity's Component.name reads and writes the object's name; here it is copied once,
			// so renaming the object later leaves the components' names unchanged.
			c.name = name;
			components.Add(c);
			if (activeInHierarchy && !Engine.building) AwakeTree();
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, new[] { value }); }

		/// <summary>The active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			// Unity's Find also accepts a path through the hierarchy with slashes; this stub
			// matches the whole name only.
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(true) { name = name, layer = layer, activeSelfValue = activeSelfValue };
			Engine.objects.Add(clone);
			map[this] = clone;
			foreach (Component c in components)
			{
				var copy = (Component)c.Copy();
				copy.gameObject = clone;
				copy.awoken = copy.started = false;
				clone.components.Add(copy);
				map[c] = copy;
			}
			clone.transform.parentValue = null;
			clone.transform.SetParent(parent);
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(clone.transform, map);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		// Unity 4's shortcuts to the other components of the object.
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Unity calls OnEnable or OnDisable when enabled changes; here it is a plain field and
		/// nothing is called.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Unity's print goes to its log; this writes to standard output.
		/// </summary>
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override Object Copy()
		{
			var copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			return copy;
		}

		/// <summary>
		/// Unity's parent setter keeps the world position, rotation and scale; this one keeps the
		/// local values, so the object moves with its new parent.
		/// </summary>
		public Transform parent { get { return parentValue; } set { SetParent(value); } }

		/// <summary>Sets the parent, keeping the local values as they are.</summary>
		public void SetParent(Transform newParent)
		{
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		internal Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPosition); }
			set
			{
				if (parentValue == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				Vector3 s = parentValue.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) localRotation = localRotation * turn;
			else rotation = turn * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
