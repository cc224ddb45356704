// Stand-in for UnityEngine.EventSystems.BaseEventData: the object an event was sent to.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject;
    }
}
