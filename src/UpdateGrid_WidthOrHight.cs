using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a grid: makes it as high (or, horizontal, as wide) as its active cells need, so that it
/// scrolls over all of them.
/// </summary>
public class UpdateGrid_WidthOrHight : MonoBehaviour
{
    public bool horizontal;

    public void gridlayoutGroup()
    {
        refashGrid(horizontal ? 1 : 0);
    }

    /// <summary>
    /// axis 0 fits the height to the rows, 1 the width to the columns.
    /// </summary>
    public void refashGrid(int axis)
    {
        GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
        RectTransform rect = GetComponent<RectTransform>();
        int count = 0;
        foreach (Transform child in transform)
            if (child.gameObject.activeSelf)
                count++;
        Vector2 step = grid.cellSize + grid.spacing;
        if (axis == 0)
        {
            int columns = Mathf.Max(1, Mathf.FloorToInt((rect.sizeDelta.x + grid.spacing.x) / step.x));
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, Mathf.CeilToInt((float)count / columns) * step.y);
        }
        else
        {
            int rows = Mathf.Max(1, Mathf.FloorToInt((rect.sizeDelta.y + grid.spacing.y) / step.y));
            rect.sizeDelta = new Vector2(Mathf.CeilToInt((float)count / rows) * step.x, rect.sizeDelta.y);
        }
    }
}
