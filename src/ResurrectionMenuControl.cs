using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The revive offer when the arrows run out (resurrectionMenu, opened by
/// GameControl.resurrectionStart next to the give-up button). Paying gives the shots the set still
/// has (nothing else gives arrows back on a revive) and play goes on.
/// </summary>
public class ResurrectionMenuControl : DCAnimSimpleObject {
	public UILabel	costLabel;
	public UILabel	arrowLabel;		//! 받는 화살 수.

	int	cost;
	int	arrowNum;

	/// <summary>
	/// A revive costs what a retry of the stage costs (StageResultControl): 10 rubies in King of
	/// Kings, otherwise 100 coins plus the CheckPointCost entry of the stage's block of five.
	/// </summary>
	public override void	startup() {
		GameInfo gameInfo = GameControl.Instance.gameInfo;
		List<int> costs = GameControl.Instance.CheckPointCost;
		cost = GameControl.Instance.gameMode == DCGameMode.kokMode ? 10
			: 100 + costs[Mathf.Min(gameInfo.StageNum / 5, costs.Count - 1)];
		arrowNum = 6 - gameInfo.CurrentPlayerStep;
		costLabel.text = cost.ToString();
		arrowLabel.text = arrowNum.ToString();
		base.startup();
	}

	public void	buttonAct_resurrection() {
		UserData userData = GameControl.Instance.userData;
		bool isKOK = GameControl.Instance.gameMode == DCGameMode.kokMode;

		if((isKOK ? userData.RubyNum : userData.CoinNum) < cost) {
			SwitchDlgControl switchDlg = DCObjectProvider.Instance.getObject(DCObjectType.switchDlg) as SwitchDlgControl;
			switchDlg.DialogueType = isKOK ? SwitchDlgControl.DlgType.rubyNotEnough : SwitchDlgControl.DlgType.coinNotEnough;
			switchDlg.startup();
			return;
		}
		if(isKOK)	userData.RubyNum -= cost;
		else		userData.CoinNum -= cost;
		GameControl.Instance.saveUserData();
		GameControl.Instance.gameInfo.RemainArrow += arrowNum;

		// This menu and the give-up button close first: what resurrectionPlay opens when it moves
		// on (opponent set, result) must stay in the layer.
		GameControl.Instance.resurrectionQuit();
		GameControl.Instance.resurrectionPlay();
	}
}
