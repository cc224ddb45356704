using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Event trigger that hands a click to onClick with the object clicked, unless this is disabled.
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        if (onClick != null)
            onClick(gameObject);
    }
}
