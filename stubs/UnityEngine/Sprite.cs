// Stand-in for UnityEngine.Sprite: a blank named image.
namespace UnityEngine
{
    public sealed class Sprite : Object { }
}
