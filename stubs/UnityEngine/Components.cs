// Stand-in for the Unity engine's built-in components: nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material sharedMaterial;

		public Material material
		{
			get { return sharedMaterial ?? (sharedMaterial = new Material()); }
		}
	}

	public class Material
	{
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color)
		{
			colors[name] = color;
		}

		public Color GetColor(string name)
		{
			Color color;
			return colors.TryGetValue(name, out color) ? color : Color.white;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public bool mute;
		public float pitch = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// Unity picks the first enabled camera tagged MainCamera; this stub takes any Camera found
		/// and ignores tags.
		/// </summary>
		public static Camera main
		{
			get { return (Camera)Object.FindObjectOfType(typeof(Camera)); }
		}
	}
}
