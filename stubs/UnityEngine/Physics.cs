// Stand-in for the Unity engine (UnityEngine.Collider, BoxCollider, Bounds): shapes with world-space bounds; no physics.
namespace UnityEngine
{
	public partial struct Bounds
	{
		Vector3 center, extents;
		internal Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public partial class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// World-space box from the transform's position and lossyScale (rotation ignored).
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 scaled = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z));
				return new Bounds(transform.position, scaled);
			}
		}
	}
}
