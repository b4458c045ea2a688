namespace VeldeLia.Datas.Measures;

/// <summary>
/// The kinds of measure the user can start; stored as an int in <see cref="MeasureSettings"/>.
/// </summary>
public enum MeasureType
{
    /// <summary>
    /// Stored by position, so new kinds must go at the end.
    /// </summary>
    FINITE_MEASURE,
    INSTANT_MEASURE,
    FREE_TIME_MEASURE,
    OPENRADIATION_MEASURE,
    SITE_MEASURE
}
