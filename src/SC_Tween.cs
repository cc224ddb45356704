using DG.Tweening;
using UnityEngine;

/// <summary>
/// The tweens the game starts (also from Lua), over DOTween.
/// </summary>
public static class SC_Tween
{
    public static Tweener DOScale(Transform target, Vector3 endValue, float duration)
    {
        return target.DOScale(endValue, duration);
    }

    public static Tweener DOScaleY(Transform target, float endValue, float duration)
    {
        return target.DOScaleY(endValue, duration);
    }

    public static Tweener DOLocalMove(Transform target, Vector3 endValue, float duration)
    {
        return target.DOLocalMove(endValue, duration);
    }

    public static Tweener DOLocalMoveX(Transform target, float endValue, float duration)
    {
        return target.DOLocalMoveX(endValue, duration);
    }

    public static Tweener DOLocalMoveY(Transform target, float endValue, float duration, bool snapping = false)
    {
        return target.DOLocalMoveY(endValue, duration, snapping);
    }

    public static Tweener DORotate(Transform target, Vector3 endValue, float duration, RotateMode mode)
    {
        return target.DORotate(endValue, duration, mode);
    }

    public static Tweener DOLocalRotate(Transform target, Vector3 endValue, float duration, RotateMode mode)
    {
        return target.DOLocalRotate(endValue, duration, mode);
    }

    /// <summary>
    /// The ease of a tween started here, for the files that do not import DG.Tweening.
    /// </summary>
    public static Tweener SetEase(this Tweener tween, Ease ease)
    {
        return TweenSettingsExtensions.SetEase(tween, ease);
    }
}
