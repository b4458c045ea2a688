/*
 * A frame whose stop button hands the click to the shared page view model through its static
 * Instance, not through BindingContext.
 */
using VeldeLia.Desktop.ViewModels.PagesViewModels;

namespace VeldeLia.Desktop.Components.MeasurePageDesktopComponents;

public partial class MeasureRunningComponentDesktop : Frame
{
    public MeasureRunningComponentDesktop()
    {
        InitializeComponent();
    }

    private void StopMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.StopMeasure();
    }
}
