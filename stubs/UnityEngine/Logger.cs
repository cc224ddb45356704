// Stand-in for UnityEngine.Logger: whether Debug writes anything.
namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled = true;
    }
}
