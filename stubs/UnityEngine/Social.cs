// Stand-in for the Unity engine (UnityEngine.Social, UnityEngine.SocialPlatforms): a local platform — sign-in as a local user,
// achievements and scores kept in memory per id; callbacks come on the next frame, but the achievement descriptions (the
// game's achievements the host registers) are at hand and answered in the call; the Show* calls are logged.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Only two of Unity's UserState members are defined here; Unity also has OnlineAndAway,
	/// OnlineAndBusy and Playing, and Offline keeps Unity's value 3.
	/// </summary>
	public enum UserState { Online = 0, Offline = 3 }

	public partial interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		bool isFriend { get; }
		UserState state { get; }
		Texture2D image { get; }
	}

	public partial interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
		IUserProfile[] friends { get; }
		bool authenticated { get; }
		bool underage { get; }
	}

	public partial interface IAchievement
	{
		/// <summary>
		/// Unity's IAchievement also declares hidden and a ReportProgress method, which this stub's
		/// interface lacks.
		/// </summary>
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
		DateTime lastReportedDate { get; }
	}

	public partial interface IAchievementDescription
	{
		string id { get; set; }
		string title { get; }
		string unachievedDescription { get; }
	}

	public partial interface IScore
	{
		long value { get; set; }
		string formattedValue { get; }
		string userID { get; }
		int rank { get; }
	}

	public partial interface ILeaderboard
	{
		/// <summary>
		/// This ILeaderboard has only id, scores and LoadScores; Unity's also declares user
		/// filters, range, time scope, localUserScore, maxRange, title and loading.
		/// </summary>
		string id { get; set; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static partial class Social
	{
		/// The local player.
		sealed class LocalUser : ILocalUser
		{
			public bool signedIn;
			public string userName { get { return "LocalPlayer"; } }
			public string id { get { return "local"; } }
			public bool isFriend { get { return false; } }
			public UserState state { get { return signedIn ? UserState.Online : UserState.Offline; } }
			public Texture2D image { get { return null; } }
			public IUserProfile[] friends { get { return new IUserProfile[0]; } }
			public bool authenticated { get { return signedIn; } }
			public bool underage { get { return false; } }
			public void Authenticate(Action<bool> callback) { later(() => { signedIn = true; if (callback != null) callback(true); }); }
			public void LoadFriends(Action<bool> callback) { later(() => { if (callback != null) callback(signedIn); }); }
		}

		sealed class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100.0; } }
			public DateTime lastReportedDate { get; set; }
		}

		sealed class AchievementDescription : IAchievementDescription
		{
			public string id { get; set; }
			/// <summary>
			/// Title and unachieved description just echo the id here, while a real platform's
			/// descriptions carry their own text.
			/// </summary>
			public string title { get { return id; } }
			public string unachievedDescription { get { return id; } }
		}

		sealed class Score : IScore
		{
			public string board;
			public long value { get; set; }
			public string formattedValue { get { return value.ToString(); } }
			public string userID { get; set; }
			public int rank { get; set; }
		}

		sealed class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public IScore[] scores { get; set; }
			public Leaderboard() { scores = new IScore[0]; }
			public void LoadScores(Action<bool> callback) { later(() => { scores = ranked(id); if (callback != null) callback(local.signedIn); }); }
		}

		static LocalUser local = new LocalUser();
		static Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		static Dictionary<string, Score> bestScores = new Dictionary<string, Score>();
		/// The game's achievements as the platform knows them (EngineHost.registerAchievements).
		internal static HashSet<string> catalogue = new HashSet<string>();

		public static ILocalUser localUser { get { return local; } }

		static void later(Action action) { EngineHost.nextFrame(action); }

		/// The board's scores, best first, rank 1 = best (the local platform has one player).
		static IScore[] ranked(string board)
		{
			List<IScore> list = new List<IScore>();
			foreach (Score s in bestScores.Values) if (s.board == board) list.Add(s);
			list.Sort((a, b) => b.value.CompareTo(a.value));
			for (int i = 0; i < list.Count; i++) ((Score)list[i]).rank = i + 1;
			return list.ToArray();
		}

		/// Keeps the highest progress per achievement id.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			later(() =>
			{
				if (local.signedIn)
				{
					Achievement a;
					if (!achievements.TryGetValue(achievementID, out a)) achievements[achievementID] = a = new Achievement { id = achievementID };
					a.percentCompleted = Math.Max(a.percentCompleted, progress);
					a.lastReportedDate = DateTime.Now;
					Console.WriteLine("[Social] ReportProgress " + achievementID + " " + a.percentCompleted);
				}
				if (callback != null) callback(local.signedIn);
			});
		}

		/// Keeps the best score per board for the local player.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			later(() =>
			{
				if (local.signedIn)
				{
					Score s;
					if (!bestScores.TryGetValue(board, out s)) bestScores[board] = s = new Score { board = board, userID = local.id, value = score };
					if (score > s.value) s.value = score;
				}
				if (callback != null) callback(local.signedIn);
			});
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			later(() => { if (callback != null) callback(new List<IAchievement>(achievements.Values).ToArray()); });
		}

		/// The descriptions of the registered achievements and of those reported so far, answered at once.
		public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			HashSet<string> ids = new HashSet<string>(catalogue);
			ids.UnionWith(achievements.Keys);
			List<IAchievementDescription> list = new List<IAchievementDescription>();
			foreach (string id in ids) list.Add(new AchievementDescription { id = id });
			if (callback != null) callback(list.ToArray());
		}

		public static void LoadScores(string board, Action<IScore[]> callback) { later(() => { if (callback != null) callback(ranked(board)); }); }
		public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }
		public static void ShowAchievementsUI() { Console.WriteLine("[Social] ShowAchievementsUI"); }
		public static void ShowLeaderboardUI() { Console.WriteLine("[Social] ShowLeaderboardUI"); }
	}
}
