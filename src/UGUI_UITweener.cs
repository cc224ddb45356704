using UnityEngine;

/// <summary>
/// Base of the UGUI tweens: runs from 0 to 1 over duration (eased by method), hands each step to
/// OnUpdate, then switches itself off and calls onFinished.
/// </summary>
public abstract class UGUI_UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    }

    public delegate void OnFinished(UGUI_UITweener tween);

    public Method method = Method.Linear;
    public float duration = 1f;
    public OnFinished onFinished;

    private float elapsed;

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// The tween of type T on go (added when missing), started again from its beginning.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration) where T : UGUI_UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.elapsed = 0f;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        bool finished = duration <= 0f || elapsed >= duration;
        float t = finished ? 1f : elapsed / duration;
        if (method == Method.EaseIn)
            t = t * t;
        else if (method == Method.EaseOut)
            t = 1f - (1f - t) * (1f - t);
        else if (method == Method.EaseInOut)
            t = t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
        OnUpdate(t, finished);
        if (!finished)
            return;
        enabled = false;
        elapsed = 0f;
        if (onFinished != null)
            onFinished(this);
    }
}
