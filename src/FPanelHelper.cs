using DG.Tweening;
using UnityEngine;

/// <summary>
/// Panels made from prefabs, fitted to the screen and animated.
/// </summary>
public static class FPanelHelper
{
    /// <summary>
    /// A copy of the prefab at resPath, placed at the origin of parent.
    /// </summary>
    public static GameObject CloneObj(Transform parent, string resPath)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load(resPath));
        obj.transform.SetParent(parent, false);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    /// <summary>
    /// A press on a button: it shrinks to pressScale and grows back, each in duration.
    /// </summary>
    public static void ButtEnlargeAnim(GameObject butt, Vector3 pressScale, float duration)
    {
        SC_Tween.DOScale(butt.transform, pressScale, duration).OnComplete(() =>
        {
            if (butt != null)
                SC_Tween.DOScale(butt.transform, Vector3.one, duration);
        });
    }

    /// <summary>
    /// Makes a panel as large as the UI root.
    /// </summary>
    public static void SetScreenSize(GameObject panel)
    {
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(UGUI_RootHelper.intance.mRootWidth, UGUI_RootHelper.intance.mRootHight);
    }

    /// <summary>
    /// Opens a panel: it grows from nothing to full size.
    /// </summary>
    public static void OpenPanelAnim(GameObject panel)
    {
        panel.transform.localScale = Vector3.zero;
        SC_Tween.DOScale(panel.transform, Vector3.one, 0.3f);
    }

    /// <summary>
    /// The width of the screen.
    /// </summary>
    public static float scrW()
    {
        return Screen.width;
    }
}
