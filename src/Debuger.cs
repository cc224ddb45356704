using UnityEngine;

/// <summary>
/// The game's log, written only while isOpenDebug is set (Configs.ContralLogShow).
/// </summary>
public static class Debuger
{
    public static bool isOpenDebug = true;

    public static void Log(object message)
    {
        if (isOpenDebug)
            Debug.Log(message);
    }

    public static void log(object message)
    {
        Log(message);
    }

    public static void LogWarning(object message)
    {
        if (isOpenDebug)
            Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        if (isOpenDebug)
            Debug.LogError(message);
    }
}
