/*
 * Binds the view to the shared RealTimeDatasViewModel instance and passes each rate button click
 * to it as a flag.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class RealTimeDatas : ContentView
{
    public RealTimeDatas()
    {
        InitializeComponent();
        // Every copy of this view binds to the same view model, so all of them share its state.
        BindingContext = RealTimeDatasViewModel.Instance;
        RealTimeDatasViewModel.Instance.SetAreaTitle();
    }

    private void CountRateSelectionButton_Clicked(object sender, EventArgs e)
    {
        // Passing false selects count rate, and the dose-rate handler passes true.
        RealTimeDatasViewModel.Instance.UpdateButtonSelection(false);
    }

    private void DoseRateSelectionButton_Clicked(object sender, EventArgs e)
    {
        RealTimeDatasViewModel.Instance.UpdateButtonSelection(true);
    }
}
