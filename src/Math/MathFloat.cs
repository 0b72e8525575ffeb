namespace xLib.Math
{
    public static class MathFloat
    {
        /// <summary>
        /// Maps value from [fromMin, fromMax] onto [toMin, toMax]; Normalize(0, 2, 0, 10, 6) is 1.2.
        /// An empty source range gives toMin.
        /// </summary>
        public static float Normalize(float toMin, float toMax, float fromMin, float fromMax, float value)
        {
            if (fromMax == fromMin)
                return toMin;

            return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
        }
    }
}
