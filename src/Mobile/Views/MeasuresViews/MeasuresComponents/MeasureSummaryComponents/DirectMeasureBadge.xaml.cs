/*
 * Code-behind for a Frame whose content is declared in markup.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;
public partial class DirectMeasureBadge : Frame
{
    public DirectMeasureBadge()
    {
        // Builds the markup-declared elements; without it the badge stays empty.
        InitializeComponent();
    }
}
