/*
 * Drives Unity's Social API for leaderboards and achievements. Start sizes the per-board arrays
 * from DCConst.IOSLeaderboardID and authenticates. On success it records the local user, requests
 * friends, achievements and achievement descriptions, and sets a flag that makes Update load
 * boards 0 to 2 one at a time. Each board load turns platform scores into GPGScore lists named
 * from the friends dictionary, stores the local player's rank and refreshes the rank screens.
 * Achievement progress is kept in achievementDic, capped at 100 and sent only while authenticated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenterControl : MonoBehaviour
{
   public string userID = "001";
   public string userName = "Player";
   public int[] leaderboardRank;
   public string[] leaderboardStringRank;
   /// <summary>
   /// The array always has five slots, and Start fills all five. A board number must therefore be
   /// below both 5 and IOSLeaderboardID.Length.
   /// </summary>
   public List<GPGScore>[] leaderboardScores = new List<GPGScore>[5];
   /// <summary>
   /// This is the queue state for each board: 0 means not started, 1 means loading and 2 means
   /// finished, whether the load worked or failed. transmitQueueUpdate only reads and starts
   /// indices 0 to 2.
   /// </summary>
   int[] isScoreLoading = new int[5];

   UnityEngine.SocialPlatforms.ILeaderboard leaderboard = null;
   public bool[] isLeaderboardLoading;
   
   /// <summary>
   /// Maps a user id to a display name. Entries come from the local user and the friend list, and
   /// an id already present keeps its first name.
   /// </summary>
   private Dictionary<string, string> friendsDicList;

   /// <summary>
   /// While true, Update advances the load queue each frame. transmitQueueUpdate clears it once
   /// boards 0 to 2 all reach state 2.
   /// </summary>
   private bool allscore = false;

   /// <summary>
   /// Maps an achievement id to its percent completed. AchievementsInterval ignores any id that is
   /// not in this dictionary.
   /// </summary>
   private Dictionary<string, double> achievementDic;


   #region Singleton
   private static GameCenterControl _instance;
   public static GameCenterControl Instance
   {
      get {
         // Lookup order is the cached instance, then a scene search, then a new GameObject with
         // the component added.
         if (_instance == null)
         {
            _instance = FindObjectOfType(typeof(GameCenterControl)) as GameCenterControl;
            if (_instance == null) _instance = new GameObject("GameCenterControl").AddComponent<GameCenterControl> ();
         }
          return _instance;
      }
   }
   #endregion //Singleton

   void Awake()  
   { 
      // Assigns the GameCenterControl on this GameObject with no duplicate check, so a later Awake
      // replaces an earlier instance.
      _instance = gameObject.GetComponent<GameCenterControl>();
   }
   void Start ()
   {
      // These arrays must exist before any board load or ReportScore(int, long), because both
      // index them by board number.
      leaderboardRank       = new int[DCConst.IOSLeaderboardID.Length];
      leaderboardStringRank = new string[DCConst.IOSLeaderboardID.Length];
      isLeaderboardLoading  = new bool[DCConst.IOSLeaderboardID.Length];
      leaderboardScores[0]     = new List<GPGScore>();
      leaderboardScores[1]     = new List<GPGScore>();
      leaderboardScores[2]     = new List<GPGScore>();
      leaderboardScores[3]     = new List<GPGScore>();
      leaderboardScores[4]     = new List<GPGScore>();


      // Both dictionaries are created before Authenticate, because the sign-in, friend and
      // achievement callbacks write to them.
      friendsDicList = new Dictionary<string, string>();
      achievementDic = new Dictionary<string, double>();
      Authenticate();

   }

   void Update()
   {
      if(allscore)
      {
         transmitQueueUpdate();
      }
   }
   void transmitQueueUpdate()
   {
       // Once all three boards are finished, the flag is dropped and Update stops driving the
       // queue.
       if(isScoreLoading[0] == 2 &&
          isScoreLoading[1] == 2 &&
          isScoreLoading[2] == 2) 
       {
          allscore = false;
          return;
       }

       // Only one board loads at a time, so the queue waits while any board is still in state 1.
       if(isScoreLoading[0] == 1 ||
          isScoreLoading[1] == 1 ||
          isScoreLoading[2] == 1)
       {
          return;
       }

       // Starts the first board still at state 0 and breaks, so each frame starts at most one
       // load. For example, states {2, 0, 0} mark board 1 as loading and call loadLocalScores(1).
       for(int i = 0;i<3;i++)
       {
           // A failed load also sets 2, so the queue goes on to the next board.
           if(isScoreLoading[i] == 0)
           {
              isScoreLoading[i] = 1;
              loadLocalScores(i);
              break;
           }
       }
   }
  
   void Authenticate()
   {
      
      // If sign-in fails, nothing else is requested and allscore stays false, so no leaderboards
      // are loaded.
      Social.localUser.Authenticate((bool success) =>
                                    {
         if (success) {
            Debug.Log("Authentication successful");
            string userInfo = "Username: " + Social.localUser.userName + 
               "\nUser ID: " + Social.localUser.id + 
               "\nIsUnderage: " + Social.localUser.underage;
            Debug.Log (userInfo);

             userID = Social.localUser.id;
             userName = Social.localUser.userName;
             
             // The local user is added to the name map so that their own score rows show their
             // user name, not the fallback.
             if (!friendsDicList.ContainsKey(userID))
             {
                 friendsDicList[userID] = userName;
             }


               loadFriends();
               loadAchievements();
               loadAchievementDescriptions();
            GameControl.Instance.WSAchievement();


               // Only sets up the queue; the actual loads start from Update.
               AllLoadScores();


            

         }
         else
            Debug.Log("Authentication failed");
      });
   }
   
   void loadFriends()
   {
      Social.localUser.LoadFriends((bool success) =>
                                   {
         if (success) {
            Debug.Log("LoadFriends successful");
            string msg = "My Friends:\n";
            foreach (UnityEngine.SocialPlatforms.IUserProfile user in Social.localUser.friends) {
               msg += "\t" + user.id + " " + user.image + " " + user.isFriend + " " + user.state + " " + user.userName + "\n";
               if (!friendsDicList.ContainsKey(user.id))
               {
                   friendsDicList[user.id] = user.userName;
               }

            }
            Debug.Log (msg); 
         }
         else
            Debug.Log("LoadFriends failed");
      });
   }
   /// <summary>
   /// Returns "world player" for any id not in the map, which includes every player when the friend
   /// list has not loaded yet.
   /// </summary>
   string friendName(string pID)
   {
      if(friendsDicList.ContainsKey(pID))
      {
          return friendsDicList[pID];
      }
      else
      {
          return "world player";
      }
   }
   
   void loadAchievements()
     {
        Social.LoadAchievements((UnityEngine.SocialPlatforms.IAchievement[] achievements) =>
                                {
           if (achievements.Length > 0) {
              Debug.Log("Got " + achievements.Length + " achievement instances");
              string myAchievements = "My achievements:\n";
              foreach (UnityEngine.SocialPlatforms.IAchievement achievement in achievements) {
                 // Stores the server's percentage for each id. loadAchievementDescriptions only
                 // fills ids that are missing, so this value is kept whichever callback runs
                 // first.
                 achievementDic[achievement.id] = achievement.percentCompleted;
                 myAchievements += "\t" + achievement.id + " " + achievement.percentCompleted + " " + achievement.completed + " " + achievement.lastReportedDate + "\n";
              }
              Debug.Log (myAchievements);
           }
           else
              Debug.Log("No achievements returned");
        });
     }

      
      /// <summary>
      /// Sets every known achievement that has no progress yet to 0, so progress that
      /// loadAchievements brought in first is kept.
      /// </summary>
      void loadAchievementDescriptions()
      {
         Social.LoadAchievementDescriptions((UnityEngine.SocialPlatforms.IAchievementDescription[] descriptions) =>
                                            {
            if (descriptions.Length > 0) {
               Debug.Log("Got " + descriptions.Length + " achievement descriptions");
               string msg = "Achievement Descriptions:\n";
               foreach (UnityEngine.SocialPlatforms.IAchievementDescription description in descriptions) {
                  if (!achievementDic.ContainsKey(description.id)) achievementDic[description.id] = 0;
                  msg += "\t" + description.id + " " + description.title + " " + description.unachievedDescription + "\n";
               }
               Debug.Log (msg);
            }
            else
               Debug.Log("Failed to load achievement descriptions");
         });
      }

   /// <summary>
   /// Creates a leaderboard object and sets the flag; Update then does the loading one board at a
   /// time, each load with a leaderboard object of its own.
   /// </summary>
   void AllLoadScores ()
   {
       leaderboard = Social.CreateLeaderboard();
       allscore = true;
   }

   /// <summary>
   /// Records only the local player's rank for the given board. It leaves leaderboardScores and
   /// isScoreLoading unchanged.
   /// </summary>
   void loadScores (string pLeaderboardID, int pLeaderboardNumber)
   {
       Social.LoadScores(pLeaderboardID, (UnityEngine.SocialPlatforms.IScore[] scores) => 
             {
            if (scores.Length > 0) {
                Debug.Log("Got " + scores.Length + " scores");
                string msg = "Leaderboard:\n";
                foreach (UnityEngine.SocialPlatforms.IScore score in scores) {
                    msg += "\t" + score.userID + " " + score.formattedValue + " " + score.rank + "\n";
                    if (score.userID == userID)
                    {
                        leaderboardRank[pLeaderboardNumber] = score.rank;
                        leaderboardStringRank[pLeaderboardNumber] = rankToString(score.rank);
                    }
                }
                Debug.Log (msg);
            }
            else
               Debug.Log("No scores loaded");
         });
   }

   /// <summary>
   /// Each load has a leaderboard object of its own, so two loads at once keep their own id.
   /// </summary>
   public void loadLocalScores (int pLeaderboardNumber)
   {
       Debug.Log("pLeaderboardNumber=" + pLeaderboardNumber);
       UnityEngine.SocialPlatforms.ILeaderboard board = Social.CreateLeaderboard();
       // The board number selects the id from DCConst.IOSLeaderboardID, so it must be a valid
       // index there.
       board.id = DCConst.IOSLeaderboardID[pLeaderboardNumber];


       board.LoadScores(result => {
           if (result)
           {
               string msg = "Leaderboard:\n";
               List<GPGScore> scoreArray = new List<GPGScore>();
               GPGScore newScore = new GPGScore();
               foreach (IScore score in board.scores)
               {
                   msg += "\t" + score.userID + " " + score.formattedValue + " " + score.rank + "\n";
                   // The rank is updated only when the local player appears among the loaded
                   // scores; otherwise the previous rank stays.
                   if (score.userID == userID)
                   {
                       leaderboardRank[pLeaderboardNumber] = score.rank;
                       leaderboardStringRank[pLeaderboardNumber] = rankToString(score.rank);
                   }

                   newScore = new GPGScore();
                   newScore.playerId = score.userID;
                   newScore.rank = score.rank;
                   newScore.displayName = friendName(score.userID);
                   newScore.value = score.value;
                   scoreArray.Add(newScore);
               }
               // Clear empties the old list object before the new list replaces it, so any code
               // still holding the old reference sees it empty.
               leaderboardScores[pLeaderboardNumber].Clear();
               leaderboardScores[pLeaderboardNumber] = scoreArray;
               isLeaderboardLoading[pLeaderboardNumber] = false;

               // Moving to state 2 lets the queue go on. The rank screens are rebuilt only after a
               // successful load.
               isScoreLoading[pLeaderboardNumber] = 2;

               updateRank();
           }
           else
           {
               // On failure the previous scores and rank are kept, but the board is still marked
               // finished so the queue does not stall.
               Debug.Log("No scores loaded");
               isLeaderboardLoading[pLeaderboardNumber] = false;
               isScoreLoading[pLeaderboardNumber] = 2;
           }
       });
   }

   /// <summary>
   /// Marks a known achievement complete at 100 and reports it.
   /// </summary>
   public void AchievementsInterval(string achievementId)
   {
       if (achievementDic.ContainsKey(achievementId))
       {
           achievementDic[achievementId] = 100;
           ReportProgress(achievementId, 100);
       }
   }

   /// <summary>
   /// Adds interval to a known achievement and caps it at 100. For example, 90 plus 25 gives 115,
   /// which is stored and reported as 100. Once an achievement is at 100, later calls return
   /// without reporting.
   /// </summary>
   public void AchievementsInterval(string achievementId, double interval)
   {
       if (achievementDic.ContainsKey(achievementId))
       {
           if (achievementDic[achievementId] >= 100)
           {
               return;
           }
           achievementDic[achievementId] += interval;
           if (achievementDic[achievementId] >= 100)
           {
               achievementDic[achievementId] = 100;
           }
           Debug.Log("achievementDic[achievementId] = " + achievementDic[achievementId]);
           ReportProgress(achievementId, achievementDic[achievementId]);
       }
   }

   
   void ReportProgress(string achievementId, double progress)
   {
      // While not authenticated nothing is sent, but the callers have already updated
      // achievementDic locally.
      if (Social.localUser.authenticated) {
         Social.ReportProgress(achievementId, progress, HandleProgressReported);
      }
   }
   
   void HandleProgressReported(bool success)
   {
      Debug.Log("*** HandleAchieveProgressReported: success = " + success);
   }

   public void ShowAchievements()
   {
      if (Social.localUser.authenticated) {
         Social.ShowAchievementsUI();
      }
   }

   public void ReportScore(string leaderboardId, long score)
   {
      if (Social.localUser.authenticated) {
         Social.ReportScore(score, leaderboardId, HandleScoreReported);
      }
   }

   /// <summary>
   /// The loading flag is set before the authentication check. Only a successful report reloads the
   /// board through loadLocalScores, and that load clears the flag.
   /// </summary>
   public void ReportScore(int leaderboardNumber, long score)
   {
       isLeaderboardLoading[leaderboardNumber] = true;
       if (Social.localUser.authenticated) {
           Social.ReportScore(score, DCConst.IOSLeaderboardID[leaderboardNumber], (bool success) =>
           {
               if (success)
               {
                   loadLocalScores(leaderboardNumber);
               }
           });
       }
   }
   
   void HandleScoreReported(bool success)
   {
      Debug.Log("*** HandleScoreReported: success = " + success);
   }

   public void ShowLeaderboard()
   {
      if (Social.localUser.authenticated) {
         Social.ShowLeaderboardUI();
      }
   }

    void updateRank()
    {
        // Fetches the rank objects from DCObjectProvider, rebuilds the rank table, and redraws
        // both the clear and the over rank lists.
        RankControl rc = DCObjectProvider.Instance.getObject(DCObjectType.rank) as RankControl;
        rc.initRankTable();

        MoreRankControl mrc = DCObjectProvider.Instance.getObject(DCObjectType.clearRank).GetComponent<MoreRankControl>() ;
        mrc.showRankList();

        mrc = DCObjectProvider.Instance.getObject(DCObjectType.overRank).GetComponent<MoreRankControl>();
        mrc.showRankList();

    }

    /// <summary>
    /// English ordinals: 1st, 2nd, 3rd, 11th to 13th, 21st, 22nd, 23rd, and "th" for the rest.
    /// </summary>
    string rankToString(int pRank)
    {
       string rankStr = "-th";
        // A tens digit of 1 maps to case 0, which gives "th". For example, 112 has 112 % 100 / 10
        // = 1, so it becomes 112th. For 22, 22 % 100 / 10 = 2, so the switch uses 22 % 10 = 2 and
        // gives 22nd.
        switch(pRank % 100 / 10 == 1 ? 0 : pRank % 10)
        {
            case 1:
                rankStr = string.Format("{0}st", pRank); break;
            case 2:
                rankStr = string.Format("{0}nd", pRank); break;
            case 3:
                rankStr = string.Format("{0}rd", pRank); break;
            default:
                rankStr = string.Format("{0}th", pRank); break;
        }
        return rankStr; 
    }
}
