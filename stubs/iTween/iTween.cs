// Stand-in for the iTween plug-in: MoveTo adds an iTween to the object that moves it to a position
// over time (in local space while Defaults.isLocal is set) and then removes itself; Resume turns an
// object's paused iTweens back on.
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static class Defaults
    {
        public static bool isLocal;
    }

    bool isLocal, started;
    Vector3 from, to;
    float time, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        // A new move replaces the object's running ones.
        foreach (iTween old in target.GetComponents<iTween>())
        {
            old.enabled = false;
            Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.isLocal = Defaults.isLocal;
        tween.to = position;
        tween.time = time;
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = true;
    }

    void Update()
    {
        if (!started)
        {
            started = true;
            from = isLocal ? transform.localPosition : transform.position;
        }
        elapsed += Time.deltaTime;
        Vector3 p = Vector3.Lerp(from, to, time > 0f ? elapsed / time : 1f);
        if (isLocal) transform.localPosition = p; else transform.position = p;
        if (elapsed >= time) Destroy(this);
    }
}
