// Stand-in for the Google Play Games plug-in (GPGPlayerInfo): the signed-in player.
public class GPGPlayerInfo
{
	public string name;
	public string playerId;
}
