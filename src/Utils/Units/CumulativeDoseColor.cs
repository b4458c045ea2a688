namespace VeldeLia.Utils.Units;

/// <summary>
/// Colours of the regulation areas, as stored in Measure.ColorCumulativeDose (Color.ToArgbHex() of the colour MeasureComputer
/// gives). They are the fills of the regulation gauge's ranges in the summary and detail pages.
/// </summary>
public static class CumulativeDoseColor
{
    public const string WHITE_COLOR = "#FFFFFF";
    public const string BLUE_COLOR = "#B7DFE1";
    public const string GREEN_COLOR = "#109300";
    public const string YELLOW_COLOR = "#FEFD00";
    public const string ORANGE_COLOR = "#F79934";
    public const string RED_COLOR = "#FD0000";
}
