// Stand-in for NGUI (UIPopupList): a drop-down list holding the selected item.
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	/// The selected item.
	public string value { get; set; }
}
