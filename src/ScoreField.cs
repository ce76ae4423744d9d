/*
 * One leaderboard row: rank, player name, and the score as text.
 */
using System;

[Serializable]
public class ScoreField {
	public int rankNum;
	public string pName;
	public string score;
}
