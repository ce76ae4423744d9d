// Stand-in for NGUI's UICenterOnClick: a tap on an item centres the UICenterOnChild above it on
// that item (how the shop's lists are browsed).
using UnityEngine;

public partial class UICenterOnClick : MonoBehaviour
{
	public void OnClick()
	{
		UICenterOnChild center = transform.parent != null ? transform.parent.GetComponent<UICenterOnChild>() : null;
		if (center != null) center.CenterOn(transform);
	}
}
