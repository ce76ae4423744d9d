/// <summary>
/// Fixed values the game shares.
/// </summary>
public static class DCConst {
	//! 줌 버튼을 누르면 배경이 커지는 배율 (활은 이것의 0.75배).
	public const float	zoomAmount = 2f;

	/// <summary>
	/// Game Center boards by number, in the order of the five modes: classic, single, master,
	/// hunting, King of Kings.
	/// </summary>
	public static readonly string[]	IOSLeaderboardID = {
		"LEADERBOARD_ID_CLASSIC",
		"LEADERBOARD_ID_SINGLE",
		"LEADERBOARD_ID_MASTER",
		"LEADERBOARD_ID_HUNTING",
		"LEADERBOARD_ID_KOK"
	};
}
