/*
 * A serializable color held as hue, saturation, value and alpha, normally each 0 to 1. It converts
 * from and to Unity's RGB Color through Color.RGBToHSV and Color.HSVToRGB.
 */
using UnityEngine;

namespace xLib.Colors
{
    [System.Serializable]
    public struct ColorHue
    {
        public float h, s, v, a;

        public bool hdr;

        public ColorHue(float h, float s = 1f, float v = 1f, float a = 1f)
        {
            this.h = h;
            this.s = s;
            this.v = v;
            this.a = a;

            this.hdr = false;
        }
        public ColorHue(Color color)
        {
            Color.RGBToHSV(color, out h, out s, out v);

            this.a = color.a;

            this.hdr = false;
        }

        public Color ToRGBA()
        {
            // When hdr is true, HSVToRGB leaves results above 1 unclamped; both constructors set
            // it false.
            Color color = Color.HSVToRGB(h, s, v, hdr);
            color.a = a;

            return color;
        }

        /// <summary>
        /// Each of h, s and v is uniform over 0 to 1 inclusive. Alpha is always 1 and hdr stays
        /// false.
        /// </summary>
        public static ColorHue Random()
        {
            return new ColorHue
            {
                h = UnityEngine.Random.Range(0f, 1f),
                s = UnityEngine.Random.Range(0f, 1f),
                v = UnityEngine.Random.Range(0f, 1f),
                a = 1f
            };
        }
    }
}
