// Stand-in for NGUI (UIPopupList): a drop-down list; onChange runs when its value changes.
using System;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	string mValue;
	/// Run after the value changed (NGUI's onChange handlers set in the inspector).
	public Action onChange;

	/// The selected item.
	public string value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			if (onChange != null) onChange();
		}
	}
}
