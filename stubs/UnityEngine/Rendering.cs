// Stand-in for the Unity engine's rendering holders: Camera, Renderer, MeshRenderer, Material, Sprite, Texture2D,
// ParticleSystem and Animator. Nothing is drawn; they keep the values the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGBA32
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Engine.FindAll<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
	}

	public class Renderer : Component
	{
		private Material[] _materials = new Material[0];

		public bool enabled = true;
		public Bounds bounds;

		public Material[] materials { get { return (Material[])_materials.Clone(); } set { _materials = (Material[])value.Clone(); } }

		public Material material
		{
			// Here the shared first Material comes back; Unity's getter gives the renderer its own
			// copy on first read.
			get { return _materials.Length > 0 ? _materials[0] : null; }
			set
			{
				if (_materials.Length == 0)
					_materials = new Material[1];
				_materials[0] = value;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

		public Material(string materialName) { name = materialName; }

		public Material(Material source)
		{
			name = source.name;
			_colors = new Dictionary<string, Color>(source._colors);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public IReadOnlyDictionary<string, Color> Colors { get { return _colors; } }

		public void SetColor(string propertyName, Color value) { _colors[propertyName] = value; }

		public Color GetColor(string propertyName) { return _colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect, name = texture.name };
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Does nothing here; Unity sets the trigger parameter.
		/// </summary>
		public void SetTrigger(string name) { }
	}
}
