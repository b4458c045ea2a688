namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

/// <summary>
/// Badge showing that a measure is a Cosmic On Air measure.
/// </summary>
public partial class CosmicOnAirBadgeDesktop
    : Frame
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CosmicOnAirBadgeDesktop"/> class.
    /// </summary>
    public CosmicOnAirBadgeDesktop()
    {
        // Builds the badge's content from its XAML; this type has no logic of its own.
        InitializeComponent();
    }
}
