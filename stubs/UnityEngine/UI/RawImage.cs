// Stand-in for UnityEngine.UI.RawImage: a texture shown as it is.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }
}
