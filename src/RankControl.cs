using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The title's rank panel: the player's daily rank and score in each mode, from
/// GameControl.getRankTable(). Rank 0 (not loaded or not ranked) shows "-".
/// </summary>
public class RankControl : DCAnimSimpleObject {
	//! 모드 순서: classic, single, master, hunting, kok.
	static readonly string[]	rankKeys = { "Daily", "DailySingle", "DailyMaster", "DailyHunting", "DailyKOK" };

	public UILabel[]	rankLabel;			//! 모드별 순위 (위 순서).
	public UILabel[]	scoreLabel;			//! 모드별 점수 (위 순서).

	/// <summary>
	/// Fills the labels from the rank table; called after the leaderboards load and at startup.
	/// </summary>
	public void	initRankTable() {
		Dictionary<string, int> table = GameControl.getRankTable();
		for(int i = 0; i < rankKeys.Length; i++) {
			int rank, score;
			table.TryGetValue(rankKeys[i] + "Rank", out rank);
			table.TryGetValue(rankKeys[i] + "Score", out score);
			rankLabel[i].text = rank > 0 ? string.Format("#{0}", rank) : "-";
			scoreLabel[i].text = rank > 0 ? score.ToString() : "-";
		}
	}

	public override void	startup() {
		initRankTable();
		base.startup();
	}
}
