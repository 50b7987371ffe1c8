// Stand-in for the game services plugin (not the plugin's code): no server; it starts
// disconnected, connects in the next frame when asked, keeps the best score per leaderboard and prints the
// boards. SA_Singleton here also serves the saved-games stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One instance per type, made on first use. The instances are kept outside the generic
/// type so that one static field holds them all.</summary>
public class SA_Singleton<T> where T : new()
{
    public static T instance
    {
        get
        {
            if (!Singletons.made.TryGetValue(typeof(T), out object o)) Singletons.made[typeof(T)] = o = new T();
            return (T)o;
        }
    }
    public static T Instance { get { return instance; } }
}

static class Singletons
{
    internal static Dictionary<Type, object> made = new Dictionary<Type, object>();
}

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }

public class UM_Score
{
    public long LongScore;
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
    public static event Action OnPlayerConnected;

    public UM_ConnectionState ConnectionSate = UM_ConnectionState.DISCONNECTED;
    readonly Dictionary<string, long> best = new Dictionary<string, long>();

    /// <summary>Connected in the next frame, when the service's answer comes in.</summary>
    public void Connect()
    {
        ConnectionSate = UM_ConnectionState.CONNECTING;
        GameObject answer = new GameObject("GameServiceAnswer");
        UnityEngine.Object.DontDestroyOnLoad(answer);
        answer.AddComponent<ServiceAnswer>().arrive = () =>
        {
            ConnectionSate = UM_ConnectionState.CONNECTED;
            Debug.Log("Game services: connected");
            OnPlayerConnected?.Invoke();
        };
    }

    /// <summary>Keeps the higher of the score given and the one already held.</summary>
    public void SubmitScore(string leaderboardId, long score)
    {
        if (!best.TryGetValue(leaderboardId, out long held) || score > held) best[leaderboardId] = score;
    }

    public UM_Score GetCurrentPlayerScore(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection)
    {
        best.TryGetValue(leaderboardId, out long held);
        return new UM_Score { LongScore = held };
    }

    public void ShowLeaderBoardsUI()
    {
        foreach (KeyValuePair<string, long> board in best) Debug.Log("Leaderboard " + board.Key + ": best " + board.Value);
    }
}

/// <summary>Carries a service's answer into the next frame, as a native plugin's callback arrives.</summary>
class ServiceAnswer : MonoBehaviour
{
    public Action arrive;

    void Update()
    {
        Destroy(gameObject);
        arrive();
    }
}
