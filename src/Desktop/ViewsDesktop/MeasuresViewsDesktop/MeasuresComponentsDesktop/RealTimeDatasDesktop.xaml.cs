/*
 * Binds this desktop view to the single shared measures view model, and forwards each selection
 * button click to it: false for count rate, true for dose rate.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop
{
	public partial class RealTimeDatasDesktop : ContentView
	{
		public RealTimeDatasDesktop()
		{
			InitializeComponent();

			// Using the shared instance rather than a new view model lets these bindings reflect
			// the same state that other users of that instance change.
			this.BindingContext = MeasuresPageViewModelDesktop.Instance;
		}

		private void CountRateSelectionButton_Clicked(object sender, EventArgs e)
		{
			MeasuresPageViewModelDesktop.Instance.UpdateButtonSelection(false);
		}

		private void DoseRateSelectionButton_Clicked(object sender, EventArgs e)
		{
			MeasuresPageViewModelDesktop.Instance.UpdateButtonSelection(true);
		}
	}
}
