// Stand-in for UnityEngine.LayerMask: a bit mask of layers, and the numbers of the engine's built-in layers.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public int value;

        public static implicit operator LayerMask(int mask) { return new LayerMask { value = mask }; }

        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName); }
    }
}
