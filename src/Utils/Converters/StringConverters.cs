namespace VeldeLia.Utils.Converters;

/// <summary>
/// Text helpers.
/// </summary>
public static class StringConverters
{
    /// <summary>
    /// The saved background noise (µSv/h, 0 to 0.99) as the parameters pages show it, e.g. "0,12 µSv/h" (current culture).
    /// </summary>
    public static string FormatToStringBackgroundNoise(double backgroundNoise)
    {
        return backgroundNoise.ToString("0.00") + " µSv/h";
    }
}
