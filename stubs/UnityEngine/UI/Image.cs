// Stand-in for UnityEngine.UI.Image: a sprite, with the share of it that is filled.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        float fill = 1f;
        public Sprite sprite;
        public Type type;

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
}
