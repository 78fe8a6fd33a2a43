// Stand-in for the Unity engine (UnityEngine): Camera, textures, Shader, Material, Renderer and ParticleSystem. There is no Unity here.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public RenderTexture targetTexture;

		// Nothing is drawn here; this counts how often the camera was asked to render.
		public int renderCount;

		public void Render()
		{
			renderCount++;
		}
	}

	public class Texture : Object
	{
	}

	public enum FilterMode
	{
		Point,
		Bilinear
	}

	public enum RenderTextureFormat
	{
		ARGB32
	}

	public class RenderTexture : Texture
	{
		public int width;
		public int height;
		public FilterMode filterMode;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
		}

		// There is no GPU memory here to free.
		public void Release()
		{
		}
	}

	public static class Shader
	{
		private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

		public static int PropertyToID(string name)
		{
			int id;
			if (!ids.TryGetValue(name, out id))
			{
				id = ids.Count + 1;
				ids[name] = id;
			}
			return id;
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			textures = new Dictionary<int, Texture>(source.textures);
		}

		public void SetTexture(int id, Texture texture)
		{
			textures[id] = texture;
		}

		public Texture GetTexture(int id)
		{
			Texture texture;
			textures.TryGetValue(id, out texture);
			return texture;
		}
	}

	public class Renderer : Component
	{
		private Material shared;
		private Material own;

		public Material sharedMaterial
		{
			get { return shared; }
			set { shared = value; }
		}

		// The renderer's own copy of its material, made on first use; it becomes the material in use.
		public Material material
		{
			get
			{
				if (own == null || shared != own)
				{
					own = shared != null ? new Material(shared) : new Material();
					shared = own;
				}
				return own;
			}
		}

		internal override void OnCopied()
		{
			own = null;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
