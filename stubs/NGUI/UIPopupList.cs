// Stand-in for NGUI (UIPopupList): a drop-down list; as it starts it runs onChange once with the value it was given, and after that on each change.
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

	void Start() { if (onChange != null) onChange(); }
}
