// Stand-in for UnityEngine.Events.UnityEvent<T0>.
namespace UnityEngine.Events
{
    /// <summary>
    /// Invoke passes arg0 to a copy of the listeners in the order added.
    /// </summary>
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }

        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
        }
    }
}
