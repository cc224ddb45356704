// Stand-in for NGUI 2.x's UITweener: a tween component that runs over the engine's frames for duration
// seconds, eased by method; when done it disables itself, calls onFinished and sends callWhenFinished
// to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseOut }

    public delegate void OnFinished(UITweener tween);

    public Method method = Method.Linear;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;
    float mFactor;

    void Update()
    {
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
        bool done = mFactor >= 1f;
        OnUpdate(method == Method.EaseOut ? Mathf.Sin(mFactor * Mathf.PI / 2) : mFactor, done);
        if (!done) return;
        enabled = false;
        if (onFinished != null) onFinished(this);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Shows the tween at factor (0 to 1, eased); isFinished on the last call.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Starts (or restarts) the object's tween of type T, adding one if it has none.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}
