// Stand-in for the BestHTTP plug-in's HTTPResponse: status, body, and the fragments of a streamed body.
using System.Collections.Generic;
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse
    {
        List<byte[]> fragments;

        internal HTTPResponse(int statusCode, string message, byte[] data)
        {
            StatusCode = statusCode;
            Message = message;
            Data = data;
        }

        public int StatusCode { get; private set; }

        public string Message { get; private set; }

        public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }

        /// <summary>The whole body; null for a streamed request.</summary>
        public byte[] Data { get; internal set; }

        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }

        public bool IsStreamingFinished { get; internal set; }

        internal bool HasFragments { get { lock (this) return fragments != null; } }

        internal void AddFragment(byte[] fragment)
        {
            lock (this) (fragments ?? (fragments = new List<byte[]>())).Add(fragment);
        }

        /// <summary>The fragments received since the last call; null when there are none.</summary>
        public List<byte[]> GetStreamedFragments()
        {
            lock (this)
            {
                List<byte[]> taken = fragments;
                fragments = null;
                return taken;
            }
        }
    }
}
