// Stand-in for UnityEngine.Resources: the game's art is not here, so any path loads a blank placeholder
// (a GameObject, or a blank object of the asked type); a TextAsset is read from Resources/ under the
// host's root folder when that file ships.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(Object)) type = typeof(GameObject);
            string key = type.FullName + ":" + path;
            if (cache.TryGetValue(key, out Object found) && found) return found;
            Object asset;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset)) asset = ReadText(path);
            else if (type == typeof(GameObject)) asset = new GameObject(name, false, true) { placeholder = true };
            else if (typeof(Component).IsAssignableFrom(type)) asset = ((GameObject)Load(path, typeof(GameObject))).GetComponent(type);
            else
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            if (asset != null) cache[key] = asset;
            return asset;
        }

        static TextAsset ReadText(string path)
        {
            string dir = Path.Combine(Engine.RootFolder, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
