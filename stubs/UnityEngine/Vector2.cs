// Stand-in for the Unity engine (UnityEngine.Vector2): a field type; only y, which the game sets, is kept.
namespace UnityEngine
{
	public partial struct Vector2
	{
		public float y;
	}
}
