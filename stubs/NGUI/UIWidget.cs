// Stand-in for NGUI (UIWidget): the base of drawn widgets, with a tint color.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	/// The color's alpha.
	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
