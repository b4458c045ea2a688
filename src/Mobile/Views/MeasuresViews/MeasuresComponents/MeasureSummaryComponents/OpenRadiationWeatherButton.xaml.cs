/*
 * Code-behind for a Syncfusion SfButton subclass whose constructor only loads the button's
 * XAML-declared content.
 */
using Syncfusion.Maui.Buttons;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

public partial class OpenRadiationWeatherButton : SfButton
{
	public OpenRadiationWeatherButton()
	{
		InitializeComponent();
	}
}
