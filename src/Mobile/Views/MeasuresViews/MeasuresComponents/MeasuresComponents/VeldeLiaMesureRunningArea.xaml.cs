/*
 * Code-behind for a XAML frame whose button click handler tells the shared page view model
 * instance to stop measuring.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Converters;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class VeldeLiaMesureRunningArea : Frame
{
	public VeldeLiaMesureRunningArea()
	{
		// Builds the child controls declared in the companion XAML.
		InitializeComponent();
	}

    private void StopMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.StopMeasure();
    }

}
