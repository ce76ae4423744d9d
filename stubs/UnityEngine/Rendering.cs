// Stand-in for the Unity engine (UnityEngine.Renderer, Material, Texture, Texture2D): plain data holders.
namespace UnityEngine
{
	public partial class Texture : Object { }

	public partial class Texture2D : Texture { }

	public partial class Material : Object
	{
	}

	public partial class Renderer : Component
	{
		public Material sharedMaterial;
	}

}
