// Stand-in for UnityEngine.EventSystems.PointerEventData: the pointer's position and the pressed object.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public GameObject pointerPress;
        public int clickCount = 1;
    }
}
