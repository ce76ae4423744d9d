// Stand-in for NGUI (UIToggle): a checkbox; a value set before its Start is taken silently, after that a change runs onChange.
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
			if (started && onChange != null) onChange();
		}
	}
}
