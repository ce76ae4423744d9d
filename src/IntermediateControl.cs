/*
 * Screen between sets. It shows both names, each side's stage total and the bonus coins from
 * gameInfo. Continue sends play to the user's second set.
 */
using UnityEngine;

public class IntermediateControl : DCAnimSimpleObject {
	public UILabel playerNameLabel;
	public UILabel oppNameLabel;
	public UILabel playerScoreLabel;
	public UILabel oppScoreLabel;
	public UILabel coinBonusLabel;
	
	void updateData() {

		GameInfo gameInfo = GameControl.Instance.gameInfo;
		
		playerNameLabel.text = GameControl.Instance.getPlayerName();
		oppNameLabel.text = GameControl.Instance.getOppName(gameInfo.StageNum);
		
		playerScoreLabel.text = gameInfo.getStageTotalScoreOfPlayer().ToString();
		oppScoreLabel.text = gameInfo.getStageTotalScoreOfOpp().ToString();
		
		// Prefixed with a plus sign, so a bonus of 30 shows "+30".
		coinBonusLabel.text = "+" + gameInfo.getBonusCoin ().ToString ();
	}
	
	public override void startup() {
		updateData();
		base.startup ();
	}
	
	public void buttonAct_Continue() {
		GameControl.Instance.nextGameStep(DCGameStep.userPlay2);
	}

}
