/*
 * Connects to the platform game service through UM_GameServiceManager and syncs the stored best
 * score with a leaderboard. On iOS it connects at start. showLeaderboard either opens the board or
 * connects first and opens it once OnPlayerConnected fires. Each connection also pulls the
 * player's remote all-time score and keeps it locally if it is higher.
 */
using UnityEngine;

public class GameServiceManager : MonoBehaviour
{
    /// <summary>
    /// Evaluated once per component instance, when it is created.
    /// </summary>
    bool isIOS = Application.platform == RuntimePlatform.IPhonePlayer;
    bool showLeaderboards = false;

    void Start()
    {
        // Subscribed here and removed in OnDestroy, so a destroyed manager no longer receives the
        // static event.
        UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;

        if (isIOS)
        {
            if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
                UM_GameServiceManager.Instance.Connect();
        }
    }


    void Update()
    {

    }

    void OnDestroy()
    {
        UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
    }

    public void showLeaderboard()
    {

        // When not connected, the request is remembered in showLeaderboards and completed in
        // OnPlayerConnected.
        if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
        {
            UM_GameServiceManager.Instance.Connect();
            showLeaderboards = true;
        }
        else
        {
            // Submits the locally stored best score before opening the board, so the board
            // includes it.
            UM_GameServiceManager.Instance.SubmitScore("garnevo.stack.leaderboard", PlayerPrefs.GetInt("BestScore"));
            UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
        }
    }

    void OnPlayerConnected()
    {
        if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
        {
            UM_GameServiceManager.Instance.SubmitScore("garnevo.stack.leaderboard", PlayerPrefs.GetInt("BestScore"));
            if (showLeaderboards)
            {
                UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
                // Cleared, so a later reconnect does not reopen the board by itself.
                showLeaderboards = false;
            }
            UM_Score score = UM_GameServiceManager.Instance.GetCurrentPlayerScore("garnevo.stack.leaderboard", GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
            // A remote score above the local best replaces it, narrowed from long to int.
            if (PlayerPrefs.GetInt("BestScore",0) < score.LongScore)
            {
                PlayerPrefs.SetInt("BestScore", (int)score.LongScore);
            }
        }
    }
}
