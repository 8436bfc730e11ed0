// Stand-in for the engine's renderers, materials and render textures. No renderer: a render
// texture keeps the materials its frame went through.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = new Color(1, 1, 1);
		// What an effect hands its shader, by name.
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
	}

	public class Renderer : Behaviour
	{
		Material _material;
		public Material material { get { return _material ??= new Material(); } }
	}

	public class MeshRenderer : Renderer { }

	public class RenderTexture
	{
		public List<Material> passes = new List<Material>();
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.passes = new List<Material>(source.passes) { mat };
		}
	}

	public class Sprite { }
}
