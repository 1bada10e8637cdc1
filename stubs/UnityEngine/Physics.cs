// Plain stand-in for the Unity engine: input, cameras, box colliders, raycasts and contacts. There
// is no physics simulation: objects move only where scripts move them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Menu,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool button, buttonBefore;
		static GameObject pressedOn;

		public static Vector3 mousePosition { get; set; }
		public static bool GetMouseButton(int button) { return button == 0 && Input.button; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool anyKey { get { return keys.Count > 0 || button; } }

		/// <summary>There are no touches here.</summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }

		// What the host uses to play the user's part.
		public static void SetMouseButton(bool down) { button = down; }
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		internal static void Release() { keys.Clear(); button = buttonBefore = false; pressedOn = null; }

		/// <summary>OnMouseDown goes to the object under the mouse as button 0 goes down, OnMouseUp to that object as it comes up.</summary>
		internal static void SendMouseEvents()
		{
			if (button && !buttonBefore && Camera.main != null)
			{
				RaycastHit hit;
				pressedOn = Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out hit, Mathf.Infinity) ? hit.transform.gameObject : null;
				if (pressedOn != null) Engine.Send(pressedOn, "OnMouseDown", null, false);
			}
			else if (!button && buttonBefore && pressedOn != null)
			{
				Engine.Send(pressedOn, "OnMouseUp", null, false);
				pressedOn = null;
			}
		}

		internal static void EndFrame() { buttonBefore = button; }
	}

	/// <summary>A perspective camera looking along its forward axis onto a 1024 by 768 screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		const float Width = 1024, Height = 768;

		public static Camera main
		{
			get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled); }
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Ray ScreenPointToRay(Vector3 screen)
		{
			float x = (screen.x / Width * 2 - 1) * Tan * Width / Height, y = (screen.y / Height * 2 - 1) * Tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		/// <summary>Screen pixels of a world point; z is its distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector3((v.x / v.z / (Tan * Width / Height) + 1) * Width / 2, (v.y / v.z / Tan + 1) * Height / 2, v.z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	/// <summary>A box around the object's position, scaled with it; rotation is taken into account for raycasts only.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); } }
		internal Vector3 WorldHalf
		{
			get { Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
		}

		/// <summary>The distance along the ray to the box, or -1 where it misses.</summary>
		internal float Hit(Ray ray)
		{
			Quaternion back = Quaternion.Inverse(transform.rotation);
			Vector3 o = back * (ray.origin - WorldCenter), d = back * ray.direction, h = WorldHalf;
			float near = 0, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 d = WorldCenter - other.WorldCenter, a = WorldHalf, b = other.WorldHalf;
			return Math.Abs(d.x) <= a.x + b.x && Math.Abs(d.y) <= a.y + b.y && Math.Abs(d.z) <= a.z + b.z;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Cards", "MenuPlate", "Instructions", "Monster" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Colliders()
		{
			return Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>().Where(c => c.enabled).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }

		/// <summary>The nearest box hit within the distance on one of the mask's layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (BoxCollider box in Colliders())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float t = box.Hit(ray);
				if (t >= 0 && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = t, point = ray.GetPoint(t) };
			}
			return hitInfo.collider != null;
		}

		internal static void Reset() { touching.Clear(); }

		/// <summary>Each pair of boxes that starts to overlap gets OnCollisionEnter, or OnTriggerEnter where either is a trigger.</summary>
		internal static void SendContacts()
		{
			List<BoxCollider> boxes = Colliders();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				BoxCollider a = pair.Item1, b = pair.Item2;
				if (a.isTrigger || b.isTrigger)
				{
					Engine.Send(a.gameObject, "OnTriggerEnter", new object[] { b }, false);
					Engine.Send(b.gameObject, "OnTriggerEnter", new object[] { a }, false);
				}
				else
				{
					Engine.Send(a.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = b } }, false);
					Engine.Send(b.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = a } }, false);
				}
			}
			touching = now;
		}
	}
}
