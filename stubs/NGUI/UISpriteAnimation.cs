// Stand-in for NGUI (UISpriteAnimation): a looping animation with no frames, so it never ends.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	/// Always true: the animation loops.
	public bool isPlaying
	{
		get { return true; }
	}

	/// Starts again from the first frame.
	public void Reset()
	{
	}
}
