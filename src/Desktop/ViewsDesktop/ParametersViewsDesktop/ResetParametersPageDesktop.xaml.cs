/*
 * Lets the user pick parameters to reset, with all state held in one shared view-model instance
 * that outlives this view. The constructor binds to that instance and clears its leftover checkbox
 * and validation-message state, checkbox changes refresh the reset button's opacity, and closing
 * or cancelling replaces the main view with a new parameters page.
 */
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.ComponentsViewModelsDesktop.ParametersComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;

public partial class ResetParametersPageDesktop : ContentView
{
    public ResetParametersPageDesktop()
    {
        InitializeComponent();
        BindingContext = ResetParametersPageViewModelDesktop.Instance;
        // Because the instance is shared, selections and the message from an earlier visit would
        // otherwise still show.
        ResetParametersPageViewModelDesktop.Instance.SetResetButtonOpacity();
        ResetParametersPageViewModelDesktop.Instance.UncheckAllCheckBox();
        ResetParametersPageViewModelDesktop.Instance.IsVisibleResetValidationMessage = false;
    }

    private void SelectCheckbox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        ResetParametersPageViewModelDesktop.Instance.SetResetButtonOpacity();
    }

    private void ResetButton_OnClicked(object? sender, System.EventArgs e)
    {
        ResetParametersPageViewModelDesktop.Instance.ResetSelectedSettings();
    }

    private void ResetAllButton_OnClicked(object? sender, System.EventArgs e)
    {
        // Reset-all does not reset anything here; it only opens a dialog through that dialog's own
        // view model.
        ResetDialogViewModelDesktop.Instance.OpenDialog();
    }

    private void CloseButton_OnTapped(object? sender, TappedEventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
    }

    private void CancelButton_OnClicked(object? sender, System.EventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
    }
}
