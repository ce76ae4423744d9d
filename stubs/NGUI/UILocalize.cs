// Stand-in for NGUI (UILocalize): sets its UILabel's text from Localization by key.
using System.Collections.Generic;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	static List<UILocalize> enabledOnes = new List<UILocalize>();
	public string key;

	void OnEnable()
	{
		enabledOnes.Add(this);
		localize();
	}

	void Start()
	{
		localize();
	}

	void OnDisable()
	{
		enabledOnes.Remove(this);
	}

	/// Localizes every enabled UILocalize again, after the language changed.
	internal static void relocalizeAll()
	{
		foreach (UILocalize l in enabledOnes.ToArray()) l.localize();
	}

	void localize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key)) label.text = Localization.Get(key);
	}
}
