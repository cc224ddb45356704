// Stand-in for UnityEngine.TextureFormat and TextureWrapMode.
namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }

    public enum TextureWrapMode { Repeat, Clamp }
}
