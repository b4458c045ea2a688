/*
 * Lets the user enter a background noise value by binding to a shared view-model singleton and
 * forwarding each text edit and save click to it. Close and cancel both replace the main page's
 * view with a new parameters page.
 */
using Microsoft.Maui.Controls;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;

public partial class BackgroundNoiseParameterPageDesktop : ContentView
{
	public BackgroundNoiseParameterPageDesktop()
	{
		InitializeComponent();
		BindingContext = BackgroundNoiseParameterPageViewModelDesktop.Instance;
		// The instance is shared, so this replaces any value left from an earlier visit each time
		// the view is built.
		BackgroundNoiseParameterPageViewModelDesktop.Instance.BackgroundNoiseNewValue = "0,00";
	}

	private void NewBackgroundNoiseValue_OnTextChanged(object sender, TextChangedEventArgs e)
	{
		// Each text change is passed on as typed, with no checking here.
		BackgroundNoiseParameterPageViewModelDesktop.Instance.BackgroundNoiseValueChanged(e.NewTextValue);
	}

	private void SaveButton_OnClicked(object? sender, EventArgs e)
	{
		BackgroundNoiseParameterPageViewModelDesktop.Instance.SaveNewBackgroundNoise();
	}

	private void CloseButton_OnTapped(object? sender, TappedEventArgs e)
	{
		MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
	}

	private void CancelButton_OnClicked(object? sender, EventArgs e)
	{
		// Cancel does not call save, so nothing is saved from here.
		MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
	}
}
