// Stand-in for DOTween's Tween: a running animation that, once its time is up, calls OnComplete; it
// dies silently when its target is destroyed or DOTween.Clear runs.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
        internal float duration, elapsed;

        /// <summary>Advances by dt; false once the tween is over.</summary>
        internal bool Step(float dt)
        {
            if (!Alive()) return false;
            elapsed += dt;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            Apply(ease == Ease.Linear ? t : t * (2f - t));
            if (t < 1f) return true;
            try { if (onComplete != null) onComplete(); }
            catch (Exception e) { Engine.Report(e); }
            return false;
        }

        internal abstract bool Alive();

        internal abstract void Apply(float t);
    }
}
