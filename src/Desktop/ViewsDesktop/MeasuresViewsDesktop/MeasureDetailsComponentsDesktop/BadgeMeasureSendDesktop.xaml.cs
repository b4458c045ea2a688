/*
 * Code-behind for a Frame-based badge that only loads its XAML layout.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureDetailsComponentsDesktop;

public partial class BadgeMeasureSendDesktop : Frame
{
    public BadgeMeasureSendDesktop()
    {
        InitializeComponent();
    }
}
