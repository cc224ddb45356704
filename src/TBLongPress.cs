using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/LongPress")]
public class TBLongPress : TBComponent
{
    public event TBComponent.EventHandler<TBLongPress> OnLongPress;

    // the message to be sent when the long press is detected
    public TBComponent.Message message = new TBComponent.Message("OnLongPress");

    public bool RaiseLongPress(int fingerIndex, Vector2 fingerPos)
    {
        // The finger index and position are stored before notifying, so event handlers and message
        // receivers can read them.
        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnLongPress != null)
            OnLongPress(this);

        Send(message);

        return true;
    }
}
