// Stand-in for UnityEngine.Events.UnityEventBase: the listeners of an event, called in the order added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners() { listeners.Clear(); }

        internal void Add(Delegate d) { listeners.Add(d); }

        internal void Remove(Delegate d) { listeners.Remove(d); }
    }
}
