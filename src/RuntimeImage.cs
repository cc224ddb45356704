using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an image from a URL in the object's RawImage: downloaded once per cache group
/// (the scene that uses it, e.g. "Game" or "hall"), then taken from the cache.
/// </summary>
public class RuntimeImage : MonoBehaviour
{
    static Dictionary<string, Texture> cache = new Dictionary<string, Texture>();

    /// <summary>
    /// The material of the picture shown (e.g. a round mask for avatars).
    /// </summary>
    public Material material
    {
        get { return GetComponent<RawImage>().material; }
        set { GetComponent<RawImage>().material = value; }
    }

    public void Download(string url, string sceneOrCacheGroup)
    {
        string key = sceneOrCacheGroup + ":" + url;
        Texture cached;
        if (cache.TryGetValue(key, out cached))
        {
            GetComponent<RawImage>().texture = cached;
            return;
        }
        BGHttpRequest.simpleRequest(data =>
        {
            Texture tex = data as Texture;
            if (tex == null || this == null)
                return;
            cache[key] = tex;
            GetComponent<RawImage>().texture = tex;
        }, BGHttpRequest.RequestType.IMAGE, url, false);
    }
}
