using UnityEngine;

/// <summary>
/// The ruby chance (rubyChance), shown at the start of the hunting ruby-chance shot with its
/// reward; PerfectGoldMsgControl credits the reward when the shot is a perfect hit.
/// </summary>
public class RubyChanceControl : DCAnimSimpleObject {
	public UILabel	rewardLabel;
	public int		minReward = 1;		//! 보상 루비 수의 범위 (양끝 포함).
	public int		maxReward = 3;
	public float	showTime = 2f;		//! 보이는 시간(초).

	//! 보상 루비 수. DCUtility.encryptInt로 감춘 값.
	public int		rubyRewardNum;

	/// <summary>
	/// A resumed hunting run keeps the reward saved for the shot (huntGameData.RewardNum).
	/// </summary>
	public override void	startup() {
		MasterGameData huntData = GameControl.Instance.userData.huntGameData;
		if(huntData.RewardNum <= 0)	huntData.RewardNum = Random.Range(minReward, maxReward + 1);
		rubyRewardNum = DCUtility.encryptInt(huntData.RewardNum);
		rewardLabel.text = string.Format("(r) {0}", huntData.RewardNum);

		DCAnimation.removeAnimation(gameObject);
		DCAnimation.addWaitAnim(gameObject, showTime, quit);
		base.startup();
	}
}
