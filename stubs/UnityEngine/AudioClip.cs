// Stand-in for UnityEngine.AudioClip: a blank named sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object { }
}
