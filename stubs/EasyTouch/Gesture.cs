// Stand-in for EasyTouch 4's Gesture: where a touch is, its swipe direction, and whether it lies over a
// UI rectangle on the screen.
using UnityEngine;

public class Gesture
{
    internal Vector2 position;

    public EasyTouch.SwipeDirection swipe;

    public bool IsOverRectTransform(RectTransform tr)
    {
        Rect r = tr.rect;
        Vector3 a = Camera.ToScreen(tr.TransformPoint(new Vector3(r.xMin, r.yMin))), b = Camera.ToScreen(tr.TransformPoint(new Vector3(r.xMax, r.yMax)));
        return position.x >= Mathf.Min(a.x, b.x) && position.x <= Mathf.Max(a.x, b.x) && position.y >= Mathf.Min(a.y, b.y) && position.y <= Mathf.Max(a.y, b.y);
    }
}
