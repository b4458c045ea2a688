using VeldeLia.Utils.Units;

namespace VeldeLia.Datas.Measures;

/// <summary>
/// Computes the results of a measure from the samples the sensors sent while it ran, and places it on the regulation gauge.
/// Units are the app's: counts per second, µSv/h for dose rates, µSv for doses, seconds for durations.
/// </summary>
public class MeasureComputer
{
    /// <summary>
    /// Shared instance; the class holds no per-measure state.
    /// </summary>
    public static MeasureComputer Instance { get; } = new();

    #region regulation areas

    /// <summary>
    /// Hours in an average month (8760 h / 12): the monthly dose is a whole month spent at the average dose rate.
    /// </summary>
    private const double HoursPerMonth = 730;

    /// <summary>
    /// Lower dose-rate limit (µSv/h) of each regulation area, white to red, then the top of the gauge.
    /// The areas are the French zoning rules (Code du travail R.4451-22 and R.4451-23), which judge the dose over a month and over an
    /// hour, as the summary pages' "Cumulé sur un mois" / "Cumulé sur une heure" do: white below 80 µSv a month (1 mSv a year, AppRes
    /// "Zone surveillée 1 mSv/an"), blue below 1.25 mSv a month, green below 4 mSv a month, yellow below 2 mSv in an hour, orange below
    /// 100 mSv in an hour (the 100000 µSv the detail pages also use), red above. Monthly limits are divided by <see cref="HoursPerMonth"/>,
    /// hourly limits are dose rates as they are. The gauge ends at 1 Sv/h.
    /// </summary>
    private static readonly double[] AreaDoseRateLimits = { 0, 80 / HoursPerMonth, 1250 / HoursPerMonth, 4000 / HoursPerMonth, 2000, 100000, 1000000 };

    /// <summary>
    /// Where each area starts and ends on the 0-100 gauge (the LinearRange values of the summary and detail pages' SfLinearGauge).
    /// </summary>
    private static readonly double[] AreaGaugeLimits = { 0, 16, 32, 48, 64, 81, 100 };

    /// <summary>
    /// Colour of each area, the fills of the gauge's ranges.
    /// </summary>
    private static readonly string[] AreaColors =
    {
        CumulativeDoseColor.WHITE_COLOR, CumulativeDoseColor.BLUE_COLOR, CumulativeDoseColor.GREEN_COLOR,
        CumulativeDoseColor.YELLOW_COLOR, CumulativeDoseColor.ORANGE_COLOR, CumulativeDoseColor.RED_COLOR
    };
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Average count rate (cps): the counts of every sensor frame divided by the measured time.
    /// </summary>
    /// <param name="listOfCounts">Counts of each frame.</param>
    /// <param name="seconds">Sum of the frames' durations.</param>
    public double CalculateCountRateAverage(List<double> listOfCounts, int seconds)
    {
        // 0 s gives 0 instead of a division by zero. Example: counts 3, 5 and 4 over 3 s give 4
        // cps.
        return seconds > 0 ? listOfCounts.Sum() / seconds : 0;
    }

    /// <summary>
    /// Average dose rate (µSv/h): the mean of the dose rates the sensor sent, one per frame. Frames last about a second, so this is the
    /// app's "sum of the seconds' dose rates / seconds" (InterventionPageViewModel), and it stays right when the dose-rate list and the
    /// time list differ by a frame at either end of the measure.
    /// </summary>
    /// <param name="listOfDoseRates">Dose rate of each frame.</param>
    /// <param name="seconds">Sum of the frames' durations.</param>
    public double CalculateDoseRateAverage(List<double> listOfDoseRates, int seconds)
    {
        // Average throws on an empty list, so no frames give 0.
        return listOfDoseRates.Count > 0 ? listOfDoseRates.Average() : 0;
    }

    /// <summary>
    /// Dose (µSv) received in <paramref name="seconds"/> at the average dose rate <paramref name="averageDoseRate"/> (µSv/h).
    /// </summary>
    public double CalculateCumulativeDoseAverage(double averageDoseRate, int seconds)
    {
        // Example: 0.1 µSv/h for 1800 s gives 0.05 µSv.
        return averageDoseRate * seconds / 3600;
    }

    /// <summary>
    /// Average temperature (°C) of the frames.
    /// </summary>
    public double CalculateTemperatureAverage(List<double> listOfTemperatures)
    {
        // Average throws on an empty list, so no frames give 0 °C.
        return listOfTemperatures.Count > 0 ? listOfTemperatures.Average() : 0;
    }

    /// <summary>
    /// Dose (µSv) received in a month at the average dose rate <paramref name="averageDoseRate"/> (µSv/h).
    /// </summary>
    public static double CalculateMonthlyDose(double averageDoseRate)
    {
        // Example: 0.1 µSv/h gives 73 µSv, just under the 80 µSv white limit.
        return averageDoseRate * HoursPerMonth;
    }

    /// <summary>
    /// Regulation area of a measure from its average dose rate: the area's colour and the marker's position (0-100) on the gauge,
    /// linear inside the area.
    /// </summary>
    public (Color ProgressBarColor, double Percentage) CalculatePercentAndColorDoseBar(Measure measure)
    {
        // Negative averages are clamped to 0, so they sit at the start of the white area.
        double doseRate = Math.Max(measure.AverageDoseRate, 0);

        int area = 0;
        // The limit arrays hold one entry more than AreaColors: the start and end of each area.
        // Stopping at the last colour keeps area + 1 inside them, so 1 Sv/h and above stays red.
        while (area < AreaColors.Length - 1 && doseRate >= AreaDoseRateLimits[area + 1])
            area++;

        // The fraction is capped at 1, so rates past the gauge top stay at 100. Example: 0.2 µSv/h
        // is blue (0.1096 to 1.712). The fraction is 0.0904 / 1.6027 = 0.0564, giving 16 + 0.0564
        // × 16 = 16.90.
        double fraction = Math.Min((doseRate - AreaDoseRateLimits[area]) / (AreaDoseRateLimits[area + 1] - AreaDoseRateLimits[area]), 1);
        double percentage = AreaGaugeLimits[area] + fraction * (AreaGaugeLimits[area + 1] - AreaGaugeLimits[area]);

        return (Color.FromArgb(AreaColors[area]), Math.Round(percentage, 2));
    }
    #endregion
}
