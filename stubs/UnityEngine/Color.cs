// Stand-in for the Unity engine (UnityEngine.Color): nothing is drawn, so only the alpha is kept.
namespace UnityEngine
{
	public partial struct Color
	{
		internal float a;
		public static Color white { get { return new Color { a = 1 }; } }
		public static Color black { get { return new Color { a = 1 }; } }
	}
}
