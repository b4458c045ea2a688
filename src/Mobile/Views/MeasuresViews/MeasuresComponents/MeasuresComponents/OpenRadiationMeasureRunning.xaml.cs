/*
 * Code-behind for a running-measure view that binds to the static MeasurePageViewModel instance
 * and stops the OpenRadiation measure when its button is clicked.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class OpenRadiationMeasureRunning
{
	public OpenRadiationMeasureRunning()
	{
		InitializeComponent();
		// Uses the static Instance rather than a new view model, so this view shares its state
		// with other users of that instance.
		BindingContext = MeasurePageViewModel.Instance;
	}

	private void StopMeasureButton_OnClicked(object sender, EventArgs e)
	{
		MeasurePageViewModel.Instance.StopOpenRadiationMeasure();
	}
}
