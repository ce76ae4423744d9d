// Stand-in for NGUI (UITweener): plays a tween once over duration seconds, then disables itself.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float mFactor;

	/// Rewinds to the start.
	public void ResetToBeginning()
	{
		mFactor = 0f;
	}

	/// Plays from the current point towards the end.
	public void PlayForward()
	{
		enabled = true;
	}

	/// Advances in real time (NGUI tweens ignore the time scale) and stops at the end.
	void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.unscaledDeltaTime / duration) : 1f;
		if (mFactor >= 1f) enabled = false;
	}
}
