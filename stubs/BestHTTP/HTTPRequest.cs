// Stand-in for the BestHTTP plug-in's HTTPRequest over HttpClient: GET or POST (URL-encoded fields, or
// multipart with binary data), Range, the cache, streaming in fragments and progress. Callbacks run on
// the main thread, from the engine stand-in's frames (a coroutine on a hidden host object).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using BestHTTP.Caching;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient();
        static readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        static MonoBehaviour host;

        readonly HTTPMethods method;
        readonly OnRequestFinishedDelegate callback;
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly List<KeyValuePair<string, byte[]>> binaries = new List<KeyValuePair<string, byte[]>>();
        long? rangeFrom;

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            method = methodType;
            this.callback = callback;
        }

        public Uri Uri { get; private set; }

        public HTTPRequestStates State { get; private set; }

        public Exception Exception { get; private set; }

        public bool DisableCache { get; set; }

        public bool UseStreaming { get; set; }

        public int StreamFragmentSize { get; set; } = 4096;

        public OnDownloadProgressDelegate OnProgress { get; set; }

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

        public void AddBinaryData(string fieldName, byte[] content) { binaries.Add(new KeyValuePair<string, byte[]>(fieldName, content)); }

        /// <summary>Asks for the body from that byte on (to resume a download).</summary>
        public void SetRangeHeader(int firstBytePos) { rangeFrom = firstBytePos; }

        public HTTPRequest Send()
        {
            if (!host)
            {
                var go = new GameObject("BestHTTP") { hideFlags = HideFlags.HideAndDontSave };
                UnityEngine.Object.DontDestroyOnLoad(go);
                host = go.AddComponent<MonoBehaviour>();
                host.StartCoroutine(RunCallbacks());
            }
            State = HTTPRequestStates.Processing;
            Task.Run(Run);
            return this;
        }

        static IEnumerator RunCallbacks()
        {
            while (true)
            {
                while (mainThread.TryDequeue(out Action action))
                {
                    try { action(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                yield return null;
            }
        }

        async Task Run()
        {
            try
            {
                // Any cached body of a GET is answered at once as 200 OK, however old it is;
                // BestHTTP's cache serves an entry without asking the server only while its
                // headers say it is still fresh.
                byte[] cached = DisableCache || method != HTTPMethods.Get ? null : HTTPCacheService.Get(Uri);
                if (cached != null)
                {
                    Finish(HTTPRequestStates.Finished, new HTTPResponse(200, "OK", cached) { IsStreamingFinished = true }, null);
                    return;
                }
                var message = new HttpRequestMessage(method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Uri) { Content = Form() };
                if (rangeFrom != null) message.Headers.Range = new RangeHeaderValue(rangeFrom, null);
                using (HttpResponseMessage reply = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead))
                {
                    var response = new HTTPResponse((int)reply.StatusCode, reply.ReasonPhrase, null);
                    long total = reply.Content.Headers.ContentLength ?? -1, got = 0;
                    var body = new MemoryStream();
                    Stream stream = await reply.Content.ReadAsStreamAsync();
                    var buffer = new byte[UseStreaming ? StreamFragmentSize : 16384];
                    int n;
                    while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        got += n;
                        long progress = got;
                        if (UseStreaming)
                        {
                            response.AddFragment(buffer.AsSpan(0, n).ToArray());
                            Post(() => { if (response.HasFragments) callback?.Invoke(this, response); });
                        }
                        else body.Write(buffer, 0, n);
                        if (OnProgress != null) Post(() => OnProgress(this, progress, total));
                    }
                    if (!UseStreaming) response.Data = body.ToArray();
                    if (!UseStreaming && response.IsSuccess && method == HTTPMethods.Get && !DisableCache) HTTPCacheService.Store(Uri, response.Data);
                    Finish(HTTPRequestStates.Finished, response, null);
                }
            }
            catch (Exception e)
            {
                // No timeout of its own is set, so a request waits for HttpClient's limit (100
                // seconds by default), whose expiry arrives as TaskCanceledException and is
                // reported as TimedOut; BestHTTP's request has its own Timeout.
                Finish(e is TaskCanceledException || e is TimeoutException ? HTTPRequestStates.TimedOut : HTTPRequestStates.Error, null, e);
            }
        }

        HttpContent Form()
        {
            if (binaries.Count > 0)
            {
                var multipart = new MultipartFormDataContent();
                foreach (var f in fields) multipart.Add(new StringContent(f.Value), f.Key);
                foreach (var b in binaries) multipart.Add(new ByteArrayContent(b.Value), b.Key, b.Key);
                return multipart;
            }
            return fields.Count > 0 ? new FormUrlEncodedContent(fields) : null;
        }

        void Finish(HTTPRequestStates state, HTTPResponse response, Exception e)
        {
            Post(() =>
            {
                State = state;
                Exception = e;
                if (response != null) response.IsStreamingFinished = true;
                callback?.Invoke(this, response);
            });
        }

        static void Post(Action action) { mainThread.Enqueue(action); }
    }
}
