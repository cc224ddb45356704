// Stand-in for NGUI's UIAnchor: each frame keeps its object on a side of the screen (as the UI camera
// sees it) or of widgetContainer, moved by relativeOffsetPixel pixels.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, TopLeft, TopRight, BottomRight, Center }

    public Side side = Side.Center;
    public UIWidget widgetContainer;
    public Vector2 relativeOffsetPixel;

    void Update()
    {
        Vector3 min, max;
        if (widgetContainer != null)
        {
            // A widget's size is its scale, around its position.
            Vector3 c = widgetContainer.transform.position, half = widgetContainer.transform.lossyScale / 2;
            min = c - half;
            max = c + half;
        }
        else
        {
            Camera cam = UICamera.mainCamera;
            var screen = new Vector3(Screen.width, Screen.height);
            min = cam != null ? cam.ScreenToWorldPoint(Vector3.zero) : screen / -2;
            max = cam != null ? cam.ScreenToWorldPoint(screen) : screen / 2;
        }
        float x = side == Side.BottomLeft || side == Side.TopLeft ? min.x : side == Side.Center ? (min.x + max.x) / 2 : max.x;
        float y = side == Side.BottomLeft || side == Side.BottomRight ? min.y : side == Side.Center ? (min.y + max.y) / 2 : max.y;
        transform.position = new Vector3(x + relativeOffsetPixel.x, y + relativeOffsetPixel.y, transform.position.z);
    }
}
