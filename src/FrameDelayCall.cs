using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls a method after a number of frames or seconds. A call bound to an owner is dropped once the
/// owner is destroyed. Driven by a hidden runner object that survives scene loads.
/// </summary>
public class FrameDelayCall : MonoBehaviour
{
    public delegate void DelayCall();

    /// <summary>
    /// One pending call: the frames left, or the game time it is due.
    /// </summary>
    public class CallTimeObj
    {
        public DelayCall callback;
        public object owner;
        public bool byTime;
        public bool repeat;
        public float every;
        public float left;
    }

    private static FrameDelayCall runner;
    private static List<CallTimeObj> calls = new List<CallTimeObj>();

    /// <summary>
    /// Calls after frames. unique drops the calls of the same method still pending; repeat calls
    /// again every so many frames until the owner is destroyed.
    /// </summary>
    public static CallTimeObj Add(DelayCall callback, int frames, object owner = null, bool unique = false, bool repeat = false)
    {
        return Push(new CallTimeObj { callback = callback, owner = owner, every = frames, left = frames, repeat = repeat }, unique);
    }

    /// <summary>
    /// Calls after seconds of game time, as Add does after frames.
    /// </summary>
    public static CallTimeObj AddTime(DelayCall callback, float seconds, object owner = null, bool unique = false, bool repeat = false)
    {
        return Push(new CallTimeObj { callback = callback, owner = owner, every = seconds, left = seconds, repeat = repeat, byTime = true }, unique);
    }

    static CallTimeObj Push(CallTimeObj call, bool unique)
    {
        if (runner == null)
        {
            runner = new GameObject("FrameDelayCall").AddComponent<FrameDelayCall>();
            DontDestroyOnLoad(runner.gameObject);
        }
        if (unique)
            calls.RemoveAll(c => c.callback == call.callback);
        calls.Add(call);
        return call;
    }

    void Update()
    {
        foreach (CallTimeObj call in calls.ToArray())
        {
            // A destroyed owner compares equal to null; a call made without an owner always runs.
            if (!calls.Contains(call) || call.owner is Object && (Object)call.owner == null)
            {
                calls.Remove(call);
                continue;
            }
            call.left -= call.byTime ? Time.deltaTime : 1;
            if (call.left > 0)
                continue;
            if (call.repeat)
                call.left += call.every;
            else
                calls.Remove(call);
            call.callback();
        }
    }
}
