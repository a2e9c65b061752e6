// Stand-in for Unity's Texture and Texture2D: only a size; nothing is drawn, and of loaded image bytes
// only a PNG's size is read.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }

        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from a PNG header; other data leaves the size as it was and returns false,
        // as Unity does for bytes it cannot read.
        public bool LoadImage(byte[] data)
        {
            bool png = data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P'
                && data[2] == (byte)'N' && data[3] == (byte)'G';
            if (png)
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return png;
        }
    }
}
