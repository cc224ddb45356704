// Stand-in for UnityEngine.UI.GridLayoutGroup: a grid of cells of one size.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
    }
}
