// Stand-in for UnityEngine.Touch: one finger on a touch screen (Input has none here).
namespace UnityEngine
{
    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
    }
}
