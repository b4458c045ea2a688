/*
 * A Frame-based badge whose content is declared in its XAML markup.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

public partial class CosmicOnAirMeasureBadge : Frame
{
	public CosmicOnAirMeasureBadge()
	{
		// Builds the child elements declared in XAML; without this the badge stays empty.
		InitializeComponent();
	}
}
