/// <summary>
/// Switches the engine's log (where Lua's print goes too) on or off.
/// </summary>
public static class LogerHelper
{
    public static void SetLogger(bool show)
    {
        UnityEngine.Debug.unityLogger.logEnabled = show;
    }
}
