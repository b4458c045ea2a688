namespace VeldeLia.Datas.Measures;

/// <summary>
/// Values of <see cref="OpenRadiationSerialMeasure.MeasurementHeight"/>: where the sensor was held during the series.
/// </summary>
public static class MeasurementHeight
{
    /// <summary>
    /// Only these two heights are named. The stored property is a plain int.
    /// </summary>
    public const int GROUND = 0;
    public const int ONE_METER = 1;
}
