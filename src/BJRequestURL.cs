/*
 * Thin wrappers that send a text or an image request through BGHttpRequest and return its integer
 * result.
 */
using UnityEngine;

public class BJRequestURL : MonoBehaviour {	
    public static int RequestTextUrl(string url, HttpRequestCallBack callBack)
    {
        return BGHttpRequest.simpleRequest(callBack, BGHttpRequest.RequestType.TEXT, url, false,false);
    }

    public static int RequestImageUrl(string url, HttpRequestCallBack callBack)
    {
        return BGHttpRequest.simpleRequest(callBack, BGHttpRequest.RequestType.IMAGE, url, false,false);
    }
}
