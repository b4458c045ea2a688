namespace VeldeLia.Utils;

/// <summary>
/// Sorts phone screens by their height in device-independent units (pixels / density), for the pages that lay out with
/// DeviceDisplay.MainDisplayInfo.Height once tablets are set apart (DeviceIdiom.Tablet). The limits part the common phones:
/// under 700 (4.7" phones, 640-690), 700 to 800 (5.5"-6" phones, 730-780), from 800 (tall phones, 800-950).
/// </summary>
public static class ScreenSizeChecker
{
    private const double MediumScreenMinHeight = 700;
    private const double BigScreenMinHeight = 800;

    public static bool IsBigScreen() => ScreenHeight() >= BigScreenMinHeight;

    public static bool IsMediumScreen() => ScreenHeight() >= MediumScreenMinHeight && ScreenHeight() < BigScreenMinHeight;

    public static bool IsLittleScreen() => ScreenHeight() < MediumScreenMinHeight;

    private static double ScreenHeight()
    {
        DisplayInfo display = DeviceDisplay.MainDisplayInfo;
        return display.Density > 0 ? display.Height / display.Density : display.Height;
    }
}
