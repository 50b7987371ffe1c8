// Stand-in for the native popups plugin (not the plugin's code): each popup prints itself and
// waits; the host answers the newest open one, which raises its OnComplete with that answer.
// Plain messages print and are kept.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class MNPopup
{
    static List<MNPopup> open = new List<MNPopup>();
    public static string lastMessage;

    public event Action<MNDialogResult> OnComplete;

    protected void Show(string text)
    {
        Debug.Log("Popup: " + text);
        open.Add(this);
    }

    /// <summary>Answers the newest open popup; false when none is open.</summary>
    public static bool Answer(MNDialogResult result)
    {
        if (open.Count == 0) return false;
        MNPopup popup = open[open.Count - 1];
        open.RemoveAt(open.Count - 1);
        popup.OnComplete?.Invoke(result);
        return true;
    }

    internal static void Message(string title, string message)
    {
        lastMessage = title + ": " + message;
        Debug.Log("Message: " + lastMessage);
    }
}

public class MobileNativeDialog : MNPopup
{
    public MobileNativeDialog(string title, string message, string yes, string no)
    {
        Show(title + " / " + message + " [" + yes + " | " + no + "]");
    }
}

public class MobileNativeRateUs : MNPopup
{
    readonly string title, message;
    string appleId, androidAppUrl;

    public MobileNativeRateUs(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void SetAppleId(string id) { appleId = id; }
    public void SetAndroidAppUrl(string url) { androidAppUrl = url; }

    public void Start()
    {
        Show(title + " / " + message + " [rate | remind | declined] (apple id " + appleId + ", android " + androidAppUrl + ")");
    }
}

public static class AndroidMessage
{
    public static void Create(string title, string message) { MNPopup.Message(title, message); }
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message) { MNPopup.Message(title, message); }
}

public static class SA_StatusBar
{
    public static string text;
}
