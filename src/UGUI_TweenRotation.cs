using UnityEngine;

/// <summary>
/// Turns the object from one rotation (Euler angles) to another.
/// </summary>
public class UGUI_TweenRotation : UGUI_UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localEulerAngles = Vector3.Lerp(from, to, factor);
    }
}
