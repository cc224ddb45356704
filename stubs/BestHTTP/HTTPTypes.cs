// Stand-in for the BestHTTP plug-in's methods, request states and callback delegates.
namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }

    /// <summary>Initial before Send, Processing while running (and in streamed fragment callbacks), then a final state.</summary>
    public enum HTTPRequestStates { Initial, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, long downloaded, long downloadLength);
}
