// Stand-in for the Google Play Games plug-in (PlayGameServices): a local sign-in, leaderboards in memory, achievements logged.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Results come through GPGManager's events on a later frame, never inside the call.
/// </summary>
public static class PlayGameServices
{
	class Submission { public string playerId, name; public long value; public DateTime time; }

	static GPGPlayerInfo player;
	static Dictionary<string, List<Submission>> boards = new Dictionary<string, List<Submission>>();

	/// Signs in as the local player ("Player1", id "local") on a later frame.
	public static void authenticate()
	{
		UnityEngine.EngineHost.nextFrame(() =>
		{
			player = new GPGPlayerInfo { name = "Player1", playerId = "local" };
			Console.WriteLine("[GPG] signed in " + player.name);
			GPGManager.authenticationSucceeded(player.playerId);
		});
	}

	public static bool isSignedIn()
	{
		return player != null;
	}

	public static void signOut()
	{
		player = null;
		Console.WriteLine("[GPG] signed out");
	}

	/// The signed-in player, null when signed out.
	public static GPGPlayerInfo getLocalPlayerInfo()
	{
		return player;
	}

	/// Keeps the score with its time under the leaderboard.
	public static void submitScore(string leaderboardId, long score)
	{
		if (player == null) { UnityEngine.EngineHost.nextFrame(() => GPGManager.submitScoreFailed(leaderboardId, "not signed in")); return; }
		if (!boards.ContainsKey(leaderboardId)) boards[leaderboardId] = new List<Submission>();
		boards[leaderboardId].Add(new Submission { playerId = player.playerId, name = player.name, value = score, time = DateTime.Now });
		Dictionary<string, object> report = new Dictionary<string, object> { { "leaderboardId", leaderboardId }, { "score", score } };
		UnityEngine.EngineHost.nextFrame(() => GPGManager.submitScoreSucceeded(leaderboardId, report));
	}

	/// Each player's best score in the time scope (today, last 7 days, all time), ranked from 1 = highest.
	public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
	{
		if (player == null) { UnityEngine.EngineHost.nextFrame(() => GPGManager.loadScoresFailed(leaderboardId, "not signed in")); return; }
		DateTime now = DateTime.Now;
		List<Submission> all;
		boards.TryGetValue(leaderboardId, out all);
		List<GPGScore> scores = (all ?? new List<Submission>())
			.Where(s => timeScope == GPGLeaderboardTimeScope.AllTime || (timeScope == GPGLeaderboardTimeScope.Today ? s.time.Date == now.Date : s.time > now.AddDays(-7)))
			.GroupBy(s => s.playerId).Select(g => g.OrderByDescending(s => s.value).First())
			.OrderByDescending(s => s.value)
			.Select((s, i) => new GPGScore { rank = i + 1, value = s.value, playerId = s.playerId, displayName = s.name })
			.ToList();
		UnityEngine.EngineHost.nextFrame(() => GPGManager.loadScoresSucceeded(scores));
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Console.WriteLine("[GPG] unlockAchievement " + achievementId);
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		Console.WriteLine("[GPG] incrementAchievement " + achievementId + " " + numSteps);
	}
}
