// Stand-in for UnityEngine.YieldInstruction and the waits a coroutine yields.
namespace UnityEngine
{
    public class YieldInstruction { }
}
