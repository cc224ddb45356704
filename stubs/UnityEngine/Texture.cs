// Stand-in for UnityEngine.Texture: a blank image of a size.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }

        public virtual int height { get; protected set; }
    }
}
