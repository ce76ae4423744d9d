// Stand-in for NGUI (UIAnchor): holds the pixelOffset the game sets; nothing is positioned.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}
