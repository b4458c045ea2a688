/*
 * Code-behind for a reset screen bound to the shared parameters view model singleton. It clears
 * leftover selection and message state on construction, refreshes the reset button's opacity when
 * any checkbox changes, and sends button clicks to the view models.
 */
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.ParametersPagesComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels;

namespace VeldeLia.Mobile.Pages.ParametersPages;

public partial class ResetParametersPage : GradientContentPage
{

    public ResetParametersPage()
    {
        this.InitializeComponent();
        // The singleton keeps its state between visits, so the following calls clear checkbox
        // selection and validation message left from earlier.
        BindingContext = ParametersPageViewModel.Instance;
        ParametersPageViewModel.Instance.SetResetButtonOpacity();
        ParametersPageViewModel.Instance.UncheckAllCheckBox();
        ParametersPageViewModel.Instance.IsVisibleResetValidationMessage = false;
    }

    private void CloseButton_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    private void SelectCheckbox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Opacity is recomputed on every checked change, so it tracks the current selection.
        ParametersPageViewModel.Instance.SetResetButtonOpacity();
    }

    private void ResetButton_OnClicked(object sender, EventArgs e)
    {
        ParametersPageViewModel.Instance.ResetSelectedSettings();
    }

    private void ResetAllButton_OnClicked(object sender, EventArgs e)
    {
        ResetDialogViewModel.Instance.OpenDialog();
    }

}
