using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Small trophy panel: totals of 1st, 2nd, 3rd and top-10 trophies over all five modes, read
/// from the trophy table as TrophyCollectionControl does.
/// </summary>
public class TrophySimpleControl : DCAnimSimpleObject {
	//! 단계별 키 접미사 (1, 2, 3, 10).
	static readonly string[]	tierKeys = { "1", "2", "3", "10" };
	static readonly string[]	modeKeys = { "classic", "single", "master", "hunting", "kok" };

	public UILabel[]	trophyNumLabel;		//! 단계별 합계 (1, 2, 3, 10 순).

	public void	updateData() {
		Dictionary<string, int> trophyTable = GameControl.Instance.getTrophyTable();
		for(int t = 0; t < tierKeys.Length; t++) {
			int sum = 0;
			foreach(string mode in modeKeys) {
				sum += trophyTable[mode + tierKeys[t]];
			}
			trophyNumLabel[t].text = sum.ToString();
		}
	}
}
