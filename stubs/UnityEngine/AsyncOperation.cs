// Stand-in for UnityEngine.AsyncOperation: work that is already done when it is returned.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }
    }
}
