// Stand-in for UnityEngine.Texture2D: keeps the image bytes it is given; the size is read from a PNG header.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        internal byte[] data;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        internal Texture2D() { }

        public TextureWrapMode wrapMode { get; set; }

        /// <summary>Takes PNG or JPEG bytes; false when there are none.</summary>
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return false;
            data = bytes;
            if (bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == (byte)'P')
            {
                width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            }
            return true;
        }
    }
}
