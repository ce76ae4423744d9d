using UnityEngine;

/// <summary>
/// Timed callbacks on a game object, run by this component in game time: addWaitAnim calls back
/// after a delay, addCountAnim counts a number from start to end in steps over a time.
/// </summary>
public class DCAnimation : MonoBehaviour {
	float	time;
	float	elapsed;
	int		startNum;
	int		endNum;
	int		stepCount;
	int		stepDone;
	DCHandler.HandlerInt	onCount;
	DCHandler.Handler		onEnd;

	//! time초 뒤에 onEnd를 부른다.
	public static void	addWaitAnim(GameObject obj, float time, DCHandler.Handler onEnd) {
		addCountAnim(obj, 0, 0, 0, time, null, onEnd);
	}

	/// <summary>
	/// Calls onCount stepCount times, evenly over time seconds, with the count going from startNum
	/// to endNum (the last step gives endNum); then calls onEnd. Either callback may be null.
	/// </summary>
	public static void	addCountAnim(GameObject obj, int startNum, int endNum, int stepCount, float time
	                                , DCHandler.HandlerInt onCount, DCHandler.Handler onEnd) {
		DCAnimation anim = obj.AddComponent<DCAnimation>();
		anim.startNum = startNum;
		anim.endNum = endNum;
		anim.stepCount = stepCount;
		anim.time = time;
		anim.onCount = onCount;
		anim.onEnd = onEnd;
	}

	//! 객체의 애니메이션을 모두 취소한다.
	public static void	removeAnimation(GameObject obj) {
		foreach(DCAnimation anim in obj.GetComponents<DCAnimation>()) {
			anim.enabled = false;
			Destroy(anim);
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		while(stepDone < stepCount && elapsed >= time * (stepDone + 1) / stepCount) {
			stepDone++;
			if(onCount != null)	onCount(Mathf.RoundToInt(Mathf.Lerp(startNum, endNum, (float)stepDone / stepCount)));
		}
		if(elapsed >= time) {
			enabled = false;
			Destroy(this);
			if(onEnd != null)	onEnd();
		}
	}
}
