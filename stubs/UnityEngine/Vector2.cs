// Stand-in for the Unity engine (UnityEngine.Vector2): a 2D vector (a field type only).
namespace UnityEngine
{
	public partial struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
}
