// Stand-in for the Google Play Games plug-in (GPGLeaderboardTimeScope): the span of a leaderboard load.
public enum GPGLeaderboardTimeScope
{
	Today,
	Week,
	AllTime,
}
