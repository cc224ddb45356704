// Stand-in for UnityEngine.Caching: the engine's cache of downloaded asset bundles, which stays empty here.
namespace UnityEngine
{
    public static class Caching
    {
        /// <summary>Empties the cache (nothing is cached here); true when done.</summary>
        public static bool CleanCache() { return true; }
    }
}
