// Stand-in for NGUI (UICenterOnChild): moves its object so that one child sits at the panel's center.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	/// The child now in the center.
	public GameObject centeredObject;

	void OnEnable()
	{
		Recenter();
	}

	/// Centers on the active child nearest to the center of the enclosing UIPanel (else the parent).
	public void Recenter()
	{
		Vector3 center = panelCenter();
		Transform nearest = null;
		float best = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			float d = Vector3.Distance(child.position, center);
			if (d < best) { best = d; nearest = child; }
		}
		if (nearest != null) CenterOn(nearest);
	}

	/// Moves this object so that target is at the center, and makes target the centered object.
	internal void CenterOn(Transform target)
	{
		transform.position += panelCenter() - target.position;
		centeredObject = target.gameObject;
	}

	Vector3 panelCenter()
	{
		for (Transform t = transform.parent; t != null; t = t.parent)
			if (t.GetComponent<UIPanel>() != null) return t.position;
		return transform.parent != null ? transform.parent.position : Vector3.zero;
	}
}
