using UnityEngine;

/// <summary>
/// Flags the C# side leaves for the Lua scripts and the login, and the binding of a Lua script to
/// an object.
/// </summary>
public static class LuaHelper
{
    /// <summary>
    /// Set when the player is sent out of the game on purpose: the next login scene waits for a
    /// login instead of going on with the session.
    /// </summary>
    public static bool isLogoutLogin;

    /// <summary>
    /// Set when the player was kicked from a table, with the nickname of who kicked them.
    /// </summary>
    public static bool TPlayer_isDismiss;
    public static string TPlayer_nickName;

    /// <summary>
    /// Runs the Lua script at luaPath as a behaviour of go (SC_LuaBehaviour loads it).
    /// </summary>
    public static void bindingLua(GameObject go, string luaPath)
    {
        go.AddComponent<SC_LuaBehaviour>().luaPath = luaPath;
    }
}
