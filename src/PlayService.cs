/*
 * Connects the game to Google Play Games through Unity's Social API. On start it activates the
 * Play Games platform and signs the player in. It then offers public handlers that show the
 * achievements and leaderboard screens, post the stored best score, unlock achievements and sign
 * out. Every handler except sign-out first checks Social.localUser.authenticated, so the sign-in
 * begun in Start must have succeeded before any of them has an effect. The leaderboard ID is
 * shared by the show and report handlers, and each achievement handler carries its own ID.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class PlayService : MonoBehaviour {

    /// <summary>
    /// Gives other scripts a global access point. It holds whichever component ran Awake last,
    /// since nothing guards against a second instance.
    /// </summary>
    public static PlayService Instance { get; set; }
    /// <summary>
    /// Awake runs before any Start, so Instance is already set when other components look it up in
    /// their own Start methods.
    /// </summary>
    public void Awake() {
        Instance = this;
    }
    void Start()
    {
        // Turns on the plugin's verbose logging in every build.
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate makes PlayGamesPlatform the value of Social.Active. It must run before LogIn
        // and before the casts in OnShowLeaderBoard and OnLogOut, which would throw an invalid
        // cast against Unity's default platform.
        GooglePlayGames.PlayGamesPlatform.Activate();

        LogIn();
    }


    #region Log in
    /// <summary>
    /// Authentication is asynchronous: the method returns at once and the lambda runs later with
    /// the outcome, so callers cannot assume the player is signed in right after it returns.
    /// Calling it again starts a new attempt.
    /// </summary>
    public void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {

            }
            else
            {
            }

        });
    }
    #endregion

    #region show lederboard And Achievemnts
    public void OnShowAchievemts()
    {
        // While signed out the native achievements screen is not opened and the call has no
        // effect.
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
        }

    }
    public void OnShowLeaderBoard()
    {
        // The cast reaches the Play Games overload that takes a leaderboard ID, which opens this
        // one board directly instead of the list of all boards.
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }
        else
        {
        }

    }
    #endregion
    #region Score
    public void OnAddScoreToLeaderBorad()
    {
        if (Social.localUser.authenticated)
        {
            // The score is read from DB.Instance when the handler runs, so it sends whatever best
            // score is stored at that moment. The request completes asynchronously and reports its
            // outcome through the lambda's flag. A score earned while signed out is not queued and
            // must be reported again after sign-in.
            Social.ReportScore(DB.Instance.BestScore, leaderboard, (bool success) =>
             {
                 if (success)
                 {
                 }
             });
        }

    }
    /// <summary>
    /// Leaderboard ID used by both OnShowLeaderBoard and OnAddScoreToLeaderBorad, so changing it
    /// here affects both.
    /// </summary>
    const string leaderboard = "CgkIy7eXxL0MEAIQAQ";
    #endregion

    #region Achievments
    #region Eminem

    /// <summary>
    /// Handlers 1 through 25 all follow this shape and differ only in their ID. A progress value of
    /// 100.0 marks a standard achievement as fully unlocked rather than partly done.
    /// </summary>
    public void OnUnlockAchievment1()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQAg";
        if (Social.localUser.authenticated)
        {
            // As with the score report, nothing is sent or retried while signed out, so an unlock
            // missed then needs another call after sign-in.
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
          {
          });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment2()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQAw";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment3()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQBA";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment4()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQBQ";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment5()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQBg";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment6()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQBw";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment7()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQCA";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }

    public void OnUnlockAchievment8()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQCQ";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment9()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQCg";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment10()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQCw";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    #endregion
    #region Jwst

    /// <summary>
    /// Second group of achievement handlers, the same shape as the ones above with different IDs.
    /// </summary>
    public void OnUnlockAchievment11()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQDA";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment12()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQDQ";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment13()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQDg";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment14()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQDw";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment15()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQEA";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    #endregion
    #region Eazy-E
    /// <summary>
    /// Third group of achievement handlers, again differing only in the ID.
    /// </summary>
    public void OnUnlockAchievment16()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQEQ";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }

    public void OnUnlockAchievment17()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQEg";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment18()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQEw";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment19()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQFA";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment20()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQFQ";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment21()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQFg";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    #endregion
    #region Dev
    /// <summary>
    /// Fourth group of achievement handlers.
    /// </summary>
    public void OnUnlockAchievment22()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQFw";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    public void OnUnlockAchievment23()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQGA";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }

    public void OnUnlockAchievment24()
    {
        string achievmentID = "CgkIy7eXxL0MEAIQGQ";
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        }
        else
        {
        }
    }
    /// <summary>
    /// Last handler, number 25. A new achievement needs a new method of this same shape with its
    /// own ID.
    /// </summary>
    public void OnUnlockAchievment25() {
        string achievmentID = "CgkIy7eXxL0MEAIQGg";
        if (Social.localUser.authenticated) {
            Social.ReportProgress(achievmentID, 100.0f, (bool success) =>
            {
            });
        } else {
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// Signs out without first checking authentication. Like OnShowLeaderBoard, it depends on
    /// Activate having run in Start for the cast to succeed. Afterwards the authenticated checks in
    /// the other handlers fail until LogIn runs again.
    /// </summary>
    public void OnLogOut() {
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
    }
}
