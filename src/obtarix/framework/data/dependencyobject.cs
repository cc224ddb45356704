/*
 * Holds bindable property values in a table and notifies registered callbacks when one changes.
 * Subclasses read through GET and write through SET. SET stores the value and, when it differs
 * from the old one, sends a DependencyPropertyChangeEvent to every listener, whatever name that
 * listener was added under.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obtarix.framework.utils;

namespace obtarix.framework.data
{
    /// <summary>
    /// for databinding
    /// </summary>
    public class DependencyObject
    {

        /// <summary>
        /// Counter appended to event names so each added callback gets a unique key, which lets one
        /// name carry several callbacks.
        /// </summary>
        protected int step = 0;
        protected Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();
        protected Hashtable prop = new Hashtable();
        public DependencyObject()
        {

        }
        public void fromObject(object o)
        {
            ObjectUtils.copyValues(o, this, null, false);
        }
        /// <summary>
        /// Returns v when the key was never set, so a missing property reads as the given default.
        /// </summary>
        protected object GET(string key, object v = null)
        {
            if (prop.ContainsKey(key))
                return prop[key];
            else
                return v;
        }
        protected bool SET(string key, object v)
        {
            object oldv;
            if (prop.ContainsKey(key))
            {
                oldv = prop[key];
                prop[key] = v;
            }
            else
            {
                oldv = null;
                prop.Add(key, v);
            }

            // The comparison is by reference on object, so a new boxed number equal to the old one
            // still counts as a change and notifies listeners.
            if (v != oldv)
            {
                DependencyPropertyChangeEvent evt = new DependencyPropertyChangeEvent(key, oldv, v);
                evt.currentTarget = this;
                // Listeners are copied first, so a callback may add or remove listeners during
                // dispatch without disturbing the loop.
                Delegate[] lsts = new Delegate[listeners.Count];
                listeners.Values.CopyTo(lsts, 0);
                for (int i = 0; i < lsts.Length; i++)
                {
                    EventCallback callback = lsts[i] as EventCallback;
                    callback(evt);
                }
                return true;
            }
            return false;
        }
        public override string ToString()
        {
            return this.GetType() + ":" + MiniJSON.jsonEncode(prop);
        }
        public void addEventListener(string EventName, EventCallback callback)
        {
            // A callback already registered under any name is not added again.
            if (!listeners.ContainsValue(callback))
            {
                listeners.Add(EventName + step, callback);
                step++;
            }
        }
        public void removeEventListener(string EventName, EventCallback callback)
        {
            foreach (var i in listeners)
            {
                if (i.Value == callback)
                {
                    // Returns right after removing, so the dictionary is not enumerated after it
                    // changes. Only the first matching entry is removed.
                    listeners.Remove(i.Key);
                    return;
                }
            }
        }
    }
}
