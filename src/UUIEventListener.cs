using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click listener of a UGUI object: onClick gets the object clicked, unless this is disabled.
/// </summary>
public class UUIEventListener : MonoBehaviour, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UUIEventListener Get(GameObject go)
    {
        UUIEventListener listener = go.GetComponent<UUIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UUIEventListener>();
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject);
    }
}
