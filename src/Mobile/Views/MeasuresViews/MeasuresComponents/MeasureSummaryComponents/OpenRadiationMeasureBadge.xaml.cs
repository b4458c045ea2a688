/*
 * Code-behind for a badge Frame whose constructor only loads its XAML layout and adds no logic.
 */
using System.Diagnostics.CodeAnalysis;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

public partial class OpenRadiationMeasureBadge : Frame
{
    public OpenRadiationMeasureBadge()
    {
        InitializeComponent();
    }
}
