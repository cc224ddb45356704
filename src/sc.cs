using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game facade the Lua scripts reach as sc (Lua_sc): text helpers, a prefab cache over
/// Resources, and the program's live managers.
/// </summary>
public class sc
{
    private static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// A flag the scripts keep for themselves.
    /// </summary>
    public static bool isLocal { get; set; }

    /// <summary>
    /// The app's version: the scripts unpack the shipped files again when it differs from the
    /// version they last unpacked for.
    /// </summary>
    public static string GetForceUnpack()
    {
        return Configs.version;
    }

    public static string f(string format, object[] args)
    {
        return string.Format(format, args);
    }

    public static string c(object[] args)
    {
        return string.Concat(args);
    }

    public static void AddPrefab(string name, GameObject prefab)
    {
        prefabs[name] = prefab;
    }

    public static GameObject GetPrefab(string name)
    {
        GameObject prefab;
        return prefabs.TryGetValue(name, out prefab) ? prefab : null;
    }

    public static void RemovePrefab(string name)
    {
        prefabs.Remove(name);
    }

    /// <summary>
    /// The cached prefab of the path, else the one Resources loads, cached from then on.
    /// </summary>
    public static GameObject LoadPrefab(string path)
    {
        GameObject prefab = GetPrefab(path);
        if (prefab == null)
        {
            prefab = Resources.Load<GameObject>(path);
            AddPrefab(path, prefab);
        }
        return prefab;
    }

    public static GifTexture GetGifTexture(GameObject go)
    {
        return go.GetComponent<GifTexture>();
    }

    /// <summary>
    /// The kept "Socket" object that holds the socket services.
    /// </summary>
    public static GameObject manager
    {
        get { return GameObject.Find("Socket"); }
    }

    /// <summary>
    /// The table's BJGameSceneManager.
    /// </summary>
    public static BJGameSceneManager gameManager
    {
        get { return BJGameSceneManager.intance; }
    }

    /// <summary>
    /// The host of the hot-update work (downloads, checks, unpacking).
    /// </summary>
    public static _SC_API resourceManager
    {
        get { return _SC_API.GetInstance(); }
    }

    /// <summary>
    /// The runner of the delayed calls, once one was made.
    /// </summary>
    public static FrameDelayCall timerManager
    {
        get { return (FrameDelayCall)Object.FindObjectOfType(typeof(FrameDelayCall)); }
    }

    /// <summary>
    /// The kept object of SoundsManager's sources, once a sound played.
    /// </summary>
    public static GameObject musicManager
    {
        get { return GameObject.Find("SoundsManager"); }
    }

    /// <summary>
    /// The table socket: the BlackJackSocketHandler on "Socket".
    /// </summary>
    public static BlackJackSocketHandler net
    {
        get { return BlackJackSocketHandler.onlyone; }
    }

    /// <summary>
    /// The scene's UI root: the table's Canvas, else the hall's SCGUI.
    /// </summary>
    public static GameObject MainUI
    {
        get { return GameObject.Find("Canvas") ?? GameObject.Find("SCGUI"); }
    }

    /// <summary>
    /// The helper on the UI root (its size in the root's units).
    /// </summary>
    public static UGUI_RootHelper UI
    {
        get { return UGUI_RootHelper.intance; }
    }

    /// <summary>
    /// SoundsManager's source of the sound effects (the second of its sources).
    /// </summary>
    public static AudioSource EF
    {
        get
        {
            GameObject sounds = musicManager;
            return sounds == null ? null : sounds.GetComponents<AudioSource>()[1];
        }
    }
}
