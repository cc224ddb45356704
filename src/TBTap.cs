using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/Tap")]
public class TBTap : TBComponent
{
    public event TBComponent.EventHandler<TBTap> OnTap;

    // the message to be sent when the tap is detected
    public TBComponent.Message message = new TBComponent.Message("OnTap");

    // whether to trigger on single, double, triple taps, ..
    public int tapCount = 1;

    public bool RaiseTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        // Only the configured tap count fires. Other counts return false, so a double-tap
        // component ignores single taps.
        if (tapCount != this.tapCount)
            return false;

        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnTap != null)
            OnTap(this);

        Send(message);

        return true;
    }
}
