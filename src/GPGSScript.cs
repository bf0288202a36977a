/*
 * Static helpers sign the local user in, report achievement progress and leaderboard scores, and
 * open achievement and leaderboard screens through Unity's Social API and the Google Play Games
 * platform. The two default-screen methods check sign-in first and start authentication instead of
 * showing anything when signed out.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using System;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

public class GPGSScript : MonoBehaviour {

    static Action<bool> OnAuthCallBack;
    static Action<bool> OnPostAchievementsCallback;
    static Action<bool> OnPostScoresCallback;

    void Start()
    {
    }

    // Update is called once per frame
    void Update () 
    {
        
    }

    public static void AuthenticateUser()
    {
        Debug.Log("Authenticate User");
        // Success is only logged; nothing else reacts to the outcome.
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("Authentication Result : " + success);
        });
    }

    public static void PostAchievementProgress(string achievementId, float progress)
    {
        // The result passed to the callback is not used.
        Social.ReportProgress(achievementId, progress, (bool success) => {
        });
            
    }

    public static void PostScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, (bool success) => {
        });
    }

    public static void ShowAchievementsDefaultUI()
    {
        if(CheckIfLoggedIn())
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            // Nothing is shown by this call; the screen opens only if it is called again after
            // sign-in.
            AuthenticateUser();
        }
    }

    public static void ShowLeaderboardsDefaultUI()
    {
        if(CheckIfLoggedIn())
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            AuthenticateUser();
        }
    }

    public static void ShowSpecificLeaderboard(string id)
    {
        // Goes to the Play Games platform directly, without the sign-in check used above.
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
    }

    public static void SignOutOfServices()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
    }

    public static bool CheckIfLoggedIn()
    {
        return Social.localUser.authenticated;
    }
}
