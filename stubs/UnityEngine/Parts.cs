// Plain stand-in for the Unity engine: renderers, materials, text, sound, animation, particles,
// lights and Resources. Nothing is drawn or played: each part keeps the state the game sets, so the
// host's show command can print it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		/// <summary>Named shader values, as the effects set them.</summary>
		public readonly Dictionary<string, Vector4> values = new Dictionary<string, Vector4>();

		public Material(string name) { this.name = name; }

		public void SetFloat(string propertyName, float value) { values[propertyName] = new Vector4(value, 0, 0, 0); }
		public float GetFloat(string propertyName) { Vector4 v; return values.TryGetValue(propertyName, out v) ? v.x : 0; }
		public void SetVector(string propertyName, Vector4 value) { values[propertyName] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		/// <summary>The renderer's own array: changing an element changes what this renderer shows.</summary>
		public Material[] materials = new Material[0];

		internal override Object Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.materials = (Material[])materials.Clone();
			return copy;
		}

		public Material sharedMaterial { get { return materials.Length > 0 ? materials[0] : null; } set { SetFirst(value); } }
		public Material material { get { return sharedMaterial; } set { SetFirst(value); } }

		void SetFirst(Material value)
		{
			if (materials.Length == 0) materials = new Material[1];
			materials[0] = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Plays nothing; the settings are kept.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float minDistance = 1;
		public bool loop;
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Remembers the clip last played or faded to.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
	}

	public class ParticleEmitter : Component { }

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Light : Behaviour { }

	public static class Resources
	{
		/// <summary>The game's art is missing: a blank texture named after the path stands in for it.</summary>
		public static Object Load(string path) { return path == null ? null : new Texture { name = path }; }
	}
}
