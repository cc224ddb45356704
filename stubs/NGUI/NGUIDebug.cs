// Stand-in for NGUI's NGUIDebug, which shows log lines on the screen: here they go to the log.
using UnityEngine;

public static class NGUIDebug
{
    public static void Log(string text) { Debug.Log(text); }
}
