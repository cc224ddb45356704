/// <summary>
/// Result of BGHttpRequest.simpleRequest: the text (TEXT) or the Texture2D (IMAGE), or null when the
/// request failed.
/// </summary>
public delegate void HttpRequestCallBack(object data);
