// Stand-in for UnityEngine.Events.UnityEvent.
namespace UnityEngine.Events
{
    /// <summary>
    /// Invoke calls a copy of the listeners in the order added.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray()) a();
        }
    }
}
