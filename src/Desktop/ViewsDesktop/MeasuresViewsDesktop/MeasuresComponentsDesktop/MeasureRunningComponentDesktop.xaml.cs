/*
 * Code-behind for a Frame whose stop button click calls StopMeasure on the shared measures page
 * view model instance.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class MeasureRunningComponentDesktop : Frame
{
    public MeasureRunningComponentDesktop()
    {
        InitializeComponent();
    }
 
    private void StopMeasureButton_Clicked(System.Object sender, System.EventArgs e)
    {
        // Calls through the static Instance rather than a bound context.
        MeasuresPageViewModelDesktop.Instance.StopMeasure();
    }

}
