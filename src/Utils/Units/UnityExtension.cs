using VeldeLia.Resources.Strings;

namespace VeldeLia.Utils.Units;

/// <summary>
/// Formats measured values for display: the value with two decimals (current culture) in the unit that keeps it short.
/// </summary>
public static class UnityExtension
{
    #region public methods ------------------------------------------------

    /// <summary>
    /// Count rate given in cps: "cps", or "kcps" from 1000 cps.
    /// </summary>
    public static (string CountUnit, string TimeUnit) SetCountRateUnity(this double countRate)
    {
        return Math.Abs(countRate) >= 1000 ? (Format(countRate / 1000), "kcps") : (Format(countRate), "cps");
    }

    /// <summary>
    /// Dose rate given in µSv/h: "µSv/h", "mSv/h" from 1000 µSv/h, "Sv/h" from 1000000 µSv/h.
    /// </summary>
    public static (string UnitValue, string UnitString) SetDoseRateUnity(this double doseRate)
    {
        return SetSievertUnity(doseRate, "/h");
    }

    /// <summary>
    /// Dose given in µSv: "µSv", "mSv" from 1000 µSv, "Sv" from 1000000 µSv.
    /// </summary>
    public static (string UnitValue, string UnitString) SetCumulativeDoseUnity(this double cumulativeDose)
    {
        return SetSievertUnity(cumulativeDose, "");
    }

    /// <summary>
    /// Gives the Excel cell colour and the regulation area's name of a Measure.ColorCumulativeDose (export of the measures).
    /// </summary>
    public static (Syncfusion.Drawing.Color, string) ConvertCumulativeDoseColorToSyncfusionColor(this string cumulativeDoseColor)
    {
        string areaName = cumulativeDoseColor switch
        {
            CumulativeDoseColor.WHITE_COLOR => AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea,
            CumulativeDoseColor.BLUE_COLOR => AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea,
            CumulativeDoseColor.GREEN_COLOR => AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea,
            CumulativeDoseColor.YELLOW_COLOR => AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea,
            CumulativeDoseColor.ORANGE_COLOR => AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea,
            CumulativeDoseColor.RED_COLOR => AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea,
            _ => null
        };

        if (areaName == null)
            return (Syncfusion.Drawing.Color.FromArgb(255, 255, 255), string.Empty);

        Color color = Color.FromArgb(cumulativeDoseColor);
        return (Syncfusion.Drawing.Color.FromArgb((int)Math.Round(color.Red * 255), (int)Math.Round(color.Green * 255), (int)Math.Round(color.Blue * 255)), areaName);
    }
    #endregion

    #region private methods -----------------------------------------------

    private static (string, string) SetSievertUnity(double microSieverts, string perTime)
    {
        if (Math.Abs(microSieverts) >= 1000000)
            return (Format(microSieverts / 1000000), "Sv" + perTime);
        if (Math.Abs(microSieverts) >= 1000)
            return (Format(microSieverts / 1000), "mSv" + perTime);
        return (Format(microSieverts), "µSv" + perTime);
    }

    private static string Format(double value) => value.ToString("0.00");
    #endregion
}
