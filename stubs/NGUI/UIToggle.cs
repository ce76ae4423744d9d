// Stand-in for NGUI (UIToggle): a checkbox; onChange runs when its value changes.
using System;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	bool mValue;
	/// Run after the value changed (NGUI's onChange handlers set in the inspector).
	public Action onChange;

	public bool value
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
