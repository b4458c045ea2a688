/*
 * Resets on the shared parameters view model, which outlives this page, are driven from here:
 * construction clears leftover state, checkbox and reset events call into it, and close or cancel
 * swap the main page back to a new parameters page.
 */
using VeldeLia.Desktop.Components.GlobalComponents.Buttons;
using VeldeLia.Desktop.Components.ParametersPagesDesktopComponents;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.ParametersPagesComponentsViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels;

namespace VeldeLia.Desktop.Pages.ParametersPages;

public partial class ResetParametersPageDesktop : ContentView
{
	public ResetParametersPageDesktop()
	{
		InitializeComponent();
		BindingContext = ParametersPageDesktopViewModel.Instance;
		ParametersPageDesktopViewModel.Instance.SetResetButtonOpacity();
		// The view model is a shared instance, so checkbox selections from an earlier visit would
		// otherwise still show.
		ParametersPageDesktopViewModel.Instance.UncheckAllCheckBox();
		ParametersPageDesktopViewModel.Instance.IsVisibleResetValidationMessage = false;
	}

	private void SelectCheckbox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		ParametersPageDesktopViewModel.Instance.SetResetButtonOpacity();
	}

	private void ResetButton_OnClicked(object sender, EventArgs e)
	{
		ParametersPageDesktopViewModel.Instance.ResetSelectedSettings();
	}

	private void ResetAllButton_OnClicked(object sender, EventArgs e)
	{
		// This only opens the reset dialog; no setting is changed here.
		ResetDialogDesktopViewModel.Instance.OpenDialog();
	}

	private void CloseButton_OnTapped(object sender, TappedEventArgs e)
	{
		// Navigation works by replacing the main page's view, so a fresh parameters page is built
		// each time.
		MainPageDesktopViewModel.Instance.View = new ParametersPageDesktop();
	}

	private void CancelButton_OnClicked(object sender, EventArgs e)
	{
		MainPageDesktopViewModel.Instance.View = new ParametersPageDesktop();
	}
}
