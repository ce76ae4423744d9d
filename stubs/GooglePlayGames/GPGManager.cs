// Stand-in for the Google Play Games plug-in (GPGManager): the result events, raised on a later frame.
using System;
using System.Collections.Generic;

public static class GPGManager
{
	/// Signed in; the argument is the player id.
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	/// Leaderboard id and a report with the submitted score.
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	/// Leaderboard id and error.
	public static event Action<string, string> submitScoreFailedEvent;
	/// The ranked rows, rank 1 first.
	public static event Action<List<GPGScore>> loadScoresSucceededEvent;
	/// Leaderboard id and error.
	public static event Action<string, string> loadScoresFailedEvent;

	internal static void authenticationSucceeded(string playerId) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
	internal static void submitScoreSucceeded(string id, Dictionary<string, object> report) { if (submitScoreSucceededEvent != null) submitScoreSucceededEvent(id, report); }
	internal static void submitScoreFailed(string id, string error) { if (submitScoreFailedEvent != null) submitScoreFailedEvent(id, error); }
	internal static void loadScoresSucceeded(List<GPGScore> scores) { if (loadScoresSucceededEvent != null) loadScoresSucceededEvent(scores); }
	internal static void loadScoresFailed(string id, string error) { if (loadScoresFailedEvent != null) loadScoresFailedEvent(id, error); }
}
