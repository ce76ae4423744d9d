// Stand-in for the Google Play Games plug-in (GPGScore): one row of a leaderboard.
public class GPGScore
{
	public long rank;
	public long value;
	public string playerId;
	public string displayName;
}
