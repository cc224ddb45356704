using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// HTTP GET requests through WWW, each in a coroutine on a hidden host object, so results and
/// failures (an error, or no reply within the timeout) reach the caller on the main thread. The two
/// flags are passed false by every caller; their meaning is not known and nothing reads them.
/// </summary>
public static class BGHttpRequest
{
    public enum RequestType
    {
        TEXT,
        IMAGE
    }

    /// <summary>
    /// Seconds a simple request may take: callers give no timeout there, and give 20 to newRequest.
    /// </summary>
    private const int simpleTimeout = 20;

    private static MonoBehaviour host;
    private static int lastHandle;
    private static readonly Dictionary<int, WWW> requests = new Dictionary<int, WWW>();

    /// <summary>
    /// Calls back with the text or texture, or null on failure; answers a handle for cancelRequest.
    /// </summary>
    public static int simpleRequest(HttpRequestCallBack callBack, RequestType type, string url, bool flag1, bool flag2 = false)
    {
        return start(type, url, simpleTimeout, data =>
        {
            if (callBack != null)
                callBack(data);
        });
    }

    public static void newRequest(BGIRequestResult target, RequestType type, string url, int tag, int timeout, bool flag1 = false, bool flag2 = false)
    {
        start(type, url, timeout, data =>
        {
            if (data == null)
                target.requestFail(tag);
            else if (type == RequestType.TEXT)
                target.requestSuccessed((string)data, tag);
            else
                target.requestSuccessedTexture((Texture)data, tag);
        });
    }

    /// <summary>
    /// Stops a request: it is aborted and its callback never runs.
    /// </summary>
    public static void cancelRequest(int handle)
    {
        WWW www;
        if (requests.TryGetValue(handle, out www))
        {
            requests.Remove(handle);
            www.Dispose();
        }
    }

    private static int start(RequestType type, string url, int timeout, Action<object> done)
    {
        if (!host)
        {
            GameObject go = new GameObject("BGHttpRequest");
            go.hideFlags = HideFlags.HideAndDontSave;
            UnityEngine.Object.DontDestroyOnLoad(go);
            host = go.AddComponent<MonoBehaviour>();
        }
        int handle = ++lastHandle;
        WWW www = new WWW(url);
        requests[handle] = www;
        host.StartCoroutine(wait(handle, www, type, timeout, done));
        return handle;
    }

    private static IEnumerator wait(int handle, WWW www, RequestType type, int timeout, Action<object> done)
    {
        float end = Time.realtimeSinceStartup + timeout;
        while (!www.isDone && Time.realtimeSinceStartup < end)
            yield return null;
        // A cancelled request is no longer listed.
        if (!requests.Remove(handle))
            yield break;
        object data = null;
        if (!www.isDone)
            Debuger.LogWarning("HTTP request timed out after " + timeout + " s: " + www.url);
        else if (!string.IsNullOrEmpty(www.error))
            Debuger.LogWarning("HTTP request failed (" + www.error + "): " + www.url);
        else
            data = type == RequestType.TEXT ? (object)www.text : www.texture;
        www.Dispose();
        done(data);
    }
}
