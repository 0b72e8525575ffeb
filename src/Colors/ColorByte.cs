/*
 * A serializable color with one byte per channel that converts from and to Unity's 0 to 1 float
 * Color.
 */
using UnityEngine;

namespace xLib.Colors
{
    [System.Serializable]
    public struct ColorByte
    {
        public byte r, g, b, a;

        public ColorByte(byte r, byte g, byte b, byte a = byte.MaxValue)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public ColorByte(Color color)
        {
            // Scaling then casting truncates, so 0.5 becomes 127.5 and then 127. Channels outside
            // 0 to 1 are not clamped.
            color *= 255f;

            this.r = (byte)color.r;
            this.g = (byte)color.g;
            this.b = (byte)color.b;
            this.a = (byte)color.a;
        }

        public Color ToColor()
        {
            // Dividing by 255 maps back to 0 to 1, so 127 returns about 0.498.
            return new Color(r, g, b, a) / 255f;
        }
    }
}
