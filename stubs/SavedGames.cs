// Stand-in for the saved-games plugins (not the plugins' code): Google Play saved games and
// iCloud, each an in-memory store with no server, raising their results at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayResult
{
    public bool IsSucceeded = true;
    public string Message = "Success";
}

public class GP_SnapshotMeta
{
    public string Title, Description, CoverImageUrl = "";
    public long LastModifiedTimestamp;
}

public class GP_Snapshot
{
    public GP_SnapshotMeta meta;
}

public class GP_SpanshotLoadResult : GooglePlayResult
{
    public GP_Snapshot Snapshot;
    public bool isSuccess { get { return IsSucceeded; } }
}

public class GooglePlaySavedGamesManager : SA_Singleton<GooglePlaySavedGamesManager>
{
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult;
    public static event Action<GooglePlayResult> ActionAvailableGameSavesLoaded;

    readonly List<GP_SnapshotMeta> saved = new List<GP_SnapshotMeta>();
    public List<GP_SnapshotMeta> AvailableGameSaves = new List<GP_SnapshotMeta>();

    /// <summary>
    /// This stub keeps only the name, the description and the current time, and drops the cover
    /// image, data and played time. A Google Play snapshot stores its data.
    /// </summary>
    public void CreateNewSnapshot(string name, string description, Texture2D coverImage, string spanshotData, long PlayedTime)
    {
        var meta = new GP_SnapshotMeta { Title = name, Description = description, LastModifiedTimestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds() };
        saved.Add(meta);
        ActionGameSaveResult?.Invoke(new GP_SpanshotLoadResult { Snapshot = new GP_Snapshot { meta = meta } });
    }

    public void LoadAvailableSavedGames()
    {
        AvailableGameSaves = new List<GP_SnapshotMeta>(saved);
        ActionAvailableGameSavesLoaded?.Invoke(new GooglePlayResult());
    }
}

public class ISN_Result
{
    public bool IsSucceeded = true;
}

public class iCloudData
{
    public string key, stringValue;
    public bool IsEmpty { get { return stringValue == null; } }
}

public class ISN_Singleton<T> : SA_Singleton<T> where T : new()
{
}

public class iCloudManager : ISN_Singleton<iCloudManager>
{
    public static event Action<ISN_Result> OnCloudInitAction;
    public static event Action<iCloudData> OnCloudDataReceivedAction;

    readonly Dictionary<string, string> store = new Dictionary<string, string>();

    public void init() { OnCloudInitAction?.Invoke(new ISN_Result()); }

    public void setString(string key, string value) { store[key] = value; }

    /// <summary>Raises the data for the key; empty data for a key never set.</summary>
    public void requestDataForKey(string key)
    {
        store.TryGetValue(key, out string value);
        OnCloudDataReceivedAction?.Invoke(new iCloudData { key = key, stringValue = value });
    }
}
