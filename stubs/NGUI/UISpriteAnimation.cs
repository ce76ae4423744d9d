// Stand-in for NGUI (UISpriteAnimation): shows the frames one by one on the UISprite of its object.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	/// Sprite names of the frames, in order (NGUI takes them from the atlas by name prefix).
	public string[] frames = new string[0];
	public int framesPerSecond = 30;
	public bool loop = true;
	bool mActive = true;
	int mIndex;
	float mDelta;

	/// True until a non-looping animation has shown its last frame.
	public bool isPlaying
	{
		get { return mActive; }
	}

	/// Starts again from the first frame.
	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		showFrame();
	}

	void Update()
	{
		if (!mActive || framesPerSecond <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mActive && mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= Mathf.Max(frames.Length, 1))
			{
				mIndex = 0;
				mActive = loop;
			}
			if (mActive) showFrame();
		}
	}

	void showFrame()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && mIndex < frames.Length) sprite.spriteName = frames[mIndex];
	}
}
