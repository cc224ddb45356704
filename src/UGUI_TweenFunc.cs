using UnityEngine;

/// <summary>
/// A UGUI tween that hands each step to a function, and the close animation of panels.
/// </summary>
public class UGUI_TweenFunc : UGUI_UITweener
{
    /// <summary>
    /// factor is the tween progress from 0 to 1; isFinished is true on the last update.
    /// </summary>
    public delegate void UpdateFunc(float factor, bool isFinished);

    private UpdateFunc onUpdate;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (onUpdate != null)
            onUpdate(factor, isFinished);
    }

    public static UGUI_TweenFunc Begin(GameObject go, float duration, UpdateFunc onUpdate)
    {
        UGUI_TweenFunc comp = Begin<UGUI_TweenFunc>(go, duration);
        comp.onUpdate = onUpdate;
        return comp;
    }

    /// <summary>
    /// Closes a panel: it swells a little until HalfX of the time, shrinks to nothing on the curve
    /// y = A(x-h)^2 + MaxY, then is destroyed.
    /// </summary>
    public static void DelDaskAnim(GameObject obj, float duration, float HalfX)
    {
        float MaxY = -Mathf.Pow(HalfX - 1.0f, 2.0f) / (2f * HalfX - 1f);
        float A = 1.0f / (2f * HalfX - 1f);
        Begin(obj, duration, delegate (float factor, bool isFinished)
        {
            float scale = A * Mathf.Pow(factor - HalfX, 2.0f) + MaxY;
            obj.transform.localScale = new Vector3(scale, scale, 1);
            if (isFinished)
                Destroy(obj);
        });
    }
}
