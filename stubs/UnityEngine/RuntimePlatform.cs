// Stand-in for UnityEngine.RuntimePlatform: the platforms the code tells apart.
namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
}
