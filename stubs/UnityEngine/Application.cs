// Stand-in for UnityEngine.Application: scene loading through the host's scene builders, and the data
// folders under the folder the host sets (Engine.DataFolder).
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        public static bool runInBackground { get; set; }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>The version of the game's assembly ("Game").</summary>
        public static string version { get { return System.Reflection.Assembly.Load("Game").GetName().Version.ToString(); } }

        public static string loadedLevelName { get { return Engine.LoadedScene; } }

        public static string persistentDataPath { get { return Folder("persistent"); } }

        public static string dataPath { get { return Folder("app"); } }

        public static string streamingAssetsPath { get { return Folder("StreamingAssets"); } }

        static string Folder(string name)
        {
            string path = Path.GetFullPath(Path.Combine(Engine.DataFolder, name));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Loads a scene at the end of the frame: all but the kept objects go, then its builder runs.</summary>
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
    }
}
