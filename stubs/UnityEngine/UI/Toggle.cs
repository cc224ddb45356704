// Stand-in for UnityEngine.UI.Toggle: a click flips isOn (a group keeps one on) and calls onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        bool on;
        public ToggleGroup group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (on && group != null) group.SwitchOthersOff(this);
                onValueChanged.Invoke(on);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored, so any pointer button toggles here, while Unity's Toggle acts
            // only on the left button.
            if (!IsInteractable()) return;
            if (on && group != null && !group.allowSwitchOff) return;
            isOn = !on;
        }
    }
}
