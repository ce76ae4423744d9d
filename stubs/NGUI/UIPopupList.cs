// Stand-in for NGUI (UIPopupList): a drop-down list; a value set before its Start is taken silently, after that a change runs onChange.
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
			if (started && onChange != null) onChange();
		}
	}
}
