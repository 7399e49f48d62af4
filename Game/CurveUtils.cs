public static class CurveUtils
{
    public enum CurveType
    {
        kCubicInOut,
    }

    /// <summary>
    /// Eases t in 0..1 along the curve, from 0 to 1.
    /// </summary>
    public static float ApplyCurve(CurveType curve, float t)
    {
        // kCubicInOut: slow at both ends, half way at t = 0.5.
        if (t < 0.5f)
        {
            return 4f * t * t * t;
        }
        float u = -2f * t + 2f;
        return 1f - u * u * u / 2f;
    }
}
