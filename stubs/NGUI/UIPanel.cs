// Stand-in for NGUI (UIPanel): the clipping area that holds widgets.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
