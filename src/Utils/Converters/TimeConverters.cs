namespace VeldeLia.Utils.Converters;

/// <summary>
/// Time helpers.
/// </summary>
public static class TimeConverters
{
    /// <summary>
    /// Number of seconds in <paramref name="hours"/> h <paramref name="minutes"/> min <paramref name="seconds"/> s.
    /// </summary>
    public static int TimeToSeconds(int hours, int minutes, int seconds)
    {
        return hours * 3600 + minutes * 60 + seconds;
    }
}
