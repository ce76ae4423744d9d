/*
 * Scores an arrow by its distance from this target's local position, measured in x and y only, and
 * prints a ring score from 10 to 0; Awake stores that position once with z zeroed.
 */
using UnityEngine;

public class TargetScoreTest : MonoBehaviour {
	public Vector3 TargetPosition;

	void Awake () {
		TargetPosition = transform.localPosition;
		TargetPosition.z = 0f;
	}

	void Update () {
	}

	#region 目標分數判定
	public void TargetScore(Vector3 pArrowPos){
		pArrowPos.z = 0f;
		float distance = Vector3.Distance(pArrowPos, TargetPosition);
		// Rings are bands about 5 units wide; e.g. a distance of 12 fails < 9.6 but passes < 14.8,
		// printing "score - 8".
		if(distance < 100f*0.049f) print("score - 10");
		else if(distance < 100f*0.096f) print("score - 9");
		else if(distance < 100f*0.148f) print("score - 8");
		else if(distance < 100f*0.199f) print("score - 7");
		else if(distance < 100f*0.249f) print("score - 6");
		else if(distance < 100f*0.300f) print("score - 5");
		else if(distance < 100f*0.348f) print("score - 4");
		else if(distance < 100f*0.399f) print("score - 3");
		else if(distance < 100f*0.448f) print("score - 2");
		else if(distance < 100f*0.499f) print("score - 1");
		else print("score - 0");
	}
	#endregion
}
