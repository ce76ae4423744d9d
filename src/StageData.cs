/*
 * One configurable rule for a range of stages. Its curves are evaluated at the stage number to
 * give wind, opponent score, target speed and scale bounds, and the Use flags let a rule opt out
 * of a quantity so that another matching rule supplies it.
 */
using System;
using UnityEngine;

[Serializable]
public class StageData {
	public int	prority	= 0;
	public string tag;
	public string stageRange;		
	public AnimationCurve windMinPerStage;
	public AnimationCurve windMaxPerStage;
	public AnimationCurve oppScoreMinPerStage;
	public AnimationCurve oppScoreMaxPerStage;
	public string pathName;
	public AnimationCurve targetSpeed;
	public AnimationCurve targetMinScale;
	public AnimationCurve targetMaxScale;

	public bool windUse = true;
	public bool oppScoreUse = true;
	public bool targetParhUse = true;
	public bool targetSpeedUse = true;
	public bool targetScaleUse = true;
}
