// Stand-in for DOTween's Transform shortcuts: tweens of the local position, scale and rotation.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly bool[] X = { true, false, false }, Y = { false, true, false }, XYZ = { true, true, true };

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, XYZ, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0, 0), duration, X, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0, endValue, 0), duration, Y, snapping);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration, XYZ);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, new Vector3(0, endValue, 0), duration, Y);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // mode is never used, so every RotateMode turns alike here, while DOTween turns past
            // 360 degrees or adds to the current angles for FastBeyond360, WorldAxisAdd and
            // LocalAxisAdd.
            return new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, XYZ, false, true);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, XYZ, false, true);
        }
    }
}
