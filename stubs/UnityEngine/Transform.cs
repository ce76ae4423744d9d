// Stand-in for the Unity engine (UnityEngine.Transform): hierarchy and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 lpos = Vector3.zero, lscale = Vector3.one;
		Quaternion lrot = Quaternion.identity;

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Quaternion localRotation { get { return lrot; } set { lrot = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		internal Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return parentT == null ? lpos : parentT.TransformPoint(lpos); }
			set { lpos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lrot : parentT.rotation * lrot; }
			set { lrot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		internal Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies the parents' scales component by component and ignores rotation, whereas
		/// Unity's lossyScale takes rotated parents' scale into account.
		/// </summary>
		public Vector3 lossyScale { get { return parentT == null ? lscale : Vector3.Scale(parentT.lossyScale, lscale); } }

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lpos + lrot * Vector3.Scale(lscale, p);
			return parentT == null ? v : parentT.TransformPoint(v);
		}
		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = parentT == null ? p : parentT.InverseTransformPoint(p);
			v = Quaternion.Inverse(lrot) * (v - lpos);
			return new Vector3(div(v.x, lscale.x), div(v.y, lscale.y), div(v.z, lscale.z));
		}
		static float div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Translate(Vector3 t) { position += rotation * t; }
		public void Rotate(Vector3 euler) { lrot = lrot * Quaternion.Euler(euler); }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		/// Moves the transform under p (null: to the root); with worldPositionStays it keeps its world position, rotation and scale.
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			for (Transform t = p; t != null; t = t.parentT) if (t == this) return;
			bool wasActive = go.activeInHierarchy;
			Vector3 wpos = position, wscale = lossyScale;
			Quaternion wrot = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = wpos; rotation = wrot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				lscale = new Vector3(div(wscale.x, ps.x), div(wscale.y, ps.y), div(wscale.z, ps.z));
			}
			EngineHost.activityChanged(go, wasActive);
		}
		internal Transform root { get { return parentT == null ? this : parentT.root; } }
		/// The descendant at the relative path "a/b/c" (inactive ones included), or null.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		/// <summary>
		/// Enumerates a copy of the children taken at the call, so reparenting during the loop does
		/// not change what is visited; Unity's enumerator reads the live child list by index.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
