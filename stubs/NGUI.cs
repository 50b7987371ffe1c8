// Stand-in for NGUI (not NGUI's code): the label and the activation call that the game's scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
