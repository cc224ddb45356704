using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the object's image or text (or, with neither, its canvas group) from one alpha to another.
/// </summary>
public class UGUI_TweenAlpha : UGUI_UITweener
{
    public float from = 1f;
    public float to = 1f;

    float alpha
    {
        get
        {
            Graphic graphic = GetComponent<Graphic>();
            return graphic != null ? graphic.color.a : GetComponent<CanvasGroup>().alpha;
        }
        set
        {
            Graphic graphic = GetComponent<Graphic>();
            if (graphic == null)
            {
                GetComponent<CanvasGroup>().alpha = value;
                return;
            }
            Color c = graphic.color;
            c.a = value;
            graphic.color = c;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        alpha = Mathf.Lerp(from, to, factor);
    }

    /// <summary>
    /// Fades from the current alpha to alpha.
    /// </summary>
    public static UGUI_TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        UGUI_TweenAlpha comp = Begin<UGUI_TweenAlpha>(go, duration);
        comp.from = comp.alpha;
        comp.to = alpha;
        return comp;
    }

    /// <summary>
    /// Fades to to, starting at from (the target alpha comes first, as in the three-argument form).
    /// </summary>
    public static UGUI_TweenAlpha Begin(GameObject go, float duration, float to, float from)
    {
        UGUI_TweenAlpha comp = Begin<UGUI_TweenAlpha>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.alpha = from;
        return comp;
    }
}
