// Stand-in for DOTween's Tweener: tweens some of the x, y, z of a transform's Vector3 (position, scale
// or angles) from where they are when it starts to the end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class Tweener : Tween
    {
        readonly Transform target;
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly bool[] axes;
        readonly bool snapping, angles;
        Vector3 start, end;
        bool started;

        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, bool[] axes, bool snapping = false, bool angles = false)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            this.axes = axes;
            this.snapping = snapping;
            this.angles = angles;
            DOTween.Add(this);
        }

        internal override bool Alive() { return target != null; }

        internal override void Apply(float t)
        {
            Vector3 now = getter();
            if (!started)
            {
                started = true;
                start = now;
                // Angles go the short way round.
                if (angles) end = start + new Vector3(Short(end.x - start.x), Short(end.y - start.y), Short(end.z - start.z));
            }
            float[] v = { now.x, now.y, now.z }, s = { start.x, start.y, start.z }, e = { end.x, end.y, end.z };
            for (int i = 0; i < 3; i++)
            {
                if (!axes[i]) continue;
                v[i] = s[i] + (e[i] - s[i]) * t;
                if (snapping) v[i] = (float)Math.Round(v[i]);
            }
            setter(new Vector3(v[0], v[1], v[2]));
        }

        static float Short(float delta)
        {
            delta %= 360f;
            return delta > 180f ? delta - 360f : delta < -180f ? delta + 360f : delta;
        }
    }
}
