// Stand-in for the sharing plugin (not the plugin's code): no share sheet; it prints and keeps
// what was shared.
using UnityEngine;

public static class UM_ShareUtility
{
    public static string lastShared;

    public static void ShareMedia(string caption, string message, Texture2D texture)
    {
        lastShared = caption + " | " + message + " | " + texture.width + "x" + texture.height + " screenshot";
        Debug.Log("Share: " + lastShared);
    }
}
