// Stand-in for the Unity engine (UnityEngine.Renderer, Material, Texture, Texture2D): plain data holders.
namespace UnityEngine
{
	public partial class Texture : Object { }

	public partial class Texture2D : Texture { }

	public partial class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		/// Unity gives the renderer its own copy of the shared material on first access.
		public Material material
		{
			get { if (sharedMaterial != null && !ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; } return sharedMaterial; }
			set { sharedMaterial = value; ownMaterial = true; }
		}
		bool ownMaterial;
	}

}
