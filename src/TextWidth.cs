using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a text inside a scrolled grid: makes the text and the grid as high as the text needs.
/// </summary>
public class TextWidth : MonoBehaviour
{
    public void refashGridHight()
    {
        float height = GetComponent<Text>().preferredHeight;
        RectTransform rect = GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);
        RectTransform grid = transform.parent.GetComponent<RectTransform>();
        grid.sizeDelta = new Vector2(grid.sizeDelta.x, height);
    }
}
