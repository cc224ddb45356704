// Stand-in for the BestHTTP plug-in's cache: successful GET bodies kept in memory by URI and served
// again without a request, until deleted.
using System;
using System.Collections.Generic;

namespace BestHTTP.Caching
{
    public static class HTTPCacheService
    {
        static readonly Dictionary<Uri, byte[]> entities = new Dictionary<Uri, byte[]>();

        public static void DeleteEntity(Uri uri, bool removeFromLibrary = true)
        {
            lock (entities) entities.Remove(uri);
        }

        internal static byte[] Get(Uri uri)
        {
            lock (entities) return entities.TryGetValue(uri, out byte[] data) ? data : null;
        }

        internal static void Store(Uri uri, byte[] data)
        {
            lock (entities) entities[uri] = data;
        }
    }
}
