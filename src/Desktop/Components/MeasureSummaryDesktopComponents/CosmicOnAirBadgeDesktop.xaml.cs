/*
 * Frame-based badge whose whole appearance is defined in its XAML markup.
 */
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;

public partial class CosmicOnAirBadgeDesktop : Frame
{
    public CosmicOnAirBadgeDesktop()
    {
        InitializeComponent();
    }
}
