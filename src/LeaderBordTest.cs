/*
 * Wraps Google Play Games sign-in and leaderboard reporting in static methods that any script can
 * call without an instance. InitializeBoard has to run first, because Activate makes Play Games
 * the platform that every later Social call uses. LogIn authenticates the local user and records
 * the result in IsLogged. On success it reports the saved high score and opens the leaderboard UI.
 * LocalUserAuth also authenticates, but it logs the user details and reports the static score
 * field instead. All results come back in asynchronous callbacks.
 */
using GooglePlayGames;
using UnityEngine;

public static class LeaderBordTest
{
    static public string id;

    static public int score;

    /// <summary>
    /// Only LogIn's callback writes this, so it stays false until a LogIn attempt finishes.
    /// </summary>
    static public bool IsLogged;
    static public bool IsUpdated;
    public static void InitializeBoard()
    {
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    public static void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                IsLogged = true;
                // PlayerPrefs.GetInt returns 0 when no "High Score" key is saved, so a first
                // sign-in reports zero.
                UpdateScoreOnBoard(PlayerPrefs.GetInt("High Score"), "YOUR_LEADERBOARD_ID");
                LeaderBordTest.ShowLeaderBoard();
            }
            else
            {
                IsLogged = false;
                Debug.Log("login faild");
            }
        });
    }

    /// <summary>
    /// Reports score to the leaderboard boardId. The result is only logged and never retried.
    /// </summary>
    public static void UpdateScoreOnBoard(long score, string boardId)
    {
        Social.ReportScore(score, boardId, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Score Updated success");

            }
            else
            {
                Debug.Log("Updated faild");

            }
        });
    }

    /// <summary>
    /// Authenticates the local GPGS user.
    /// </summary>
    public static void LocalUserAuth()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Authentication successful");
                string userInfo = "Username: " + Social.localUser.userName +
                    "\nUser ID: " + Social.localUser.id +
                    "\nIsUnderage: " + Social.localUser.underage;
                Debug.Log(userInfo);
                LeaderBordTest.UpdateScoreOnBoard(score, "YOUR_LEADERBOARD_ID");
            }
            else
            {
                Debug.Log("Authentication failed");
            }
        });
    }

    /// <summary>
    /// Show the leader board UI.
    /// </summary>
    public static void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
}
