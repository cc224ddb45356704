using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg);

/// <summary>
/// The event bus between the game's parts (and Lua, through SC_API): listeners by event name.
/// </summary>
public class API
{
    private static Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

    /// <summary>
    /// The writable root of the updated files (Lua scripts under "lua/").
    /// </summary>
    public static string AssetRoot
    {
        get { return Util.GetDataPath(); }
    }

    /// <summary>
    /// The platform part of the asset bundle names (.ab) this device takes; desktop players take
    /// the "win" bundles.
    /// </summary>
    public static string GetTargetPlatform
    {
        get
        {
            switch (UnityEngine.Application.platform)
            {
                case UnityEngine.RuntimePlatform.Android: return "android";
                case UnityEngine.RuntimePlatform.IPhonePlayer: return "ios";
                default: return "win";
            }
        }
    }

    static void Listen(string eventName, Delegate handler)
    {
        if (!listeners.ContainsKey(eventName))
            listeners[eventName] = new List<Delegate>();
        listeners[eventName].Add(handler);
    }

    public static void AddListener(string eventName, Callback handler)
    {
        Listen(eventName, handler);
    }

    public static void AddListener2(string eventName, Callback<object> handler)
    {
        Listen(eventName, handler);
    }

    public static void Broadcast(string eventName)
    {
        Broadcast(eventName, null);
    }

    /// <summary>
    /// Calls every listener of the event: those without an argument, and those taking arg.
    /// </summary>
    public static void Broadcast(string eventName, object arg)
    {
        if (!listeners.ContainsKey(eventName))
            return;
        foreach (Delegate handler in listeners[eventName].ToArray())
        {
            if (handler is Callback)
                ((Callback)handler)();
            else
                ((Callback<object>)handler)(arg);
        }
    }
}
