/*
 * Button subclass whose look is set by its paired XAML.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;
public partial class ScannerButtons : Button
{
    public ScannerButtons()
    {
        // Without this call the XAML settings are never applied.
        InitializeComponent();
    }
}
