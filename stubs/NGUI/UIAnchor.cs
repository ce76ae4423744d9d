// Stand-in for NGUI (UIAnchor): keeps an object at a screen side, shifted by pixelOffset.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}
