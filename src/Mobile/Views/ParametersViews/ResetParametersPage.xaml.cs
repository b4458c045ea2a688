using VeldeLia.Mobile.ViewModels.ParametersViewModels;

namespace VeldeLia.Mobile.Views.ParametersViews;

public partial class ResetParametersPage : Views.GlobalComponents.GradientContentPage
{
    public ResetParametersPage()
    {
        InitializeComponent();
        // The view model is one shared instance, so checkbox and message state from an earlier
        // visit carries over; the following steps reset it for this page.
        BindingContext = ResetParametersPageViewModel.Instance;
        ResetParametersPageViewModel.Instance.SetResetButtonOpacity();
        ResetParametersPageViewModel.Instance.UncheckAllCheckBox();
       
        // Hide reset validation message
        ResetParametersPageViewModel.Instance.IsVisibleResetValidationMessage = false;
    }

    /* =============================== */
    /* ============ BUTTONS ========== */
    /* =============================== */
    void CloseButton_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    // Methode activee lorsque l'utilisateur coche / decoche une checkbox
    private void SelectCheckbox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Change la couleur du bouton RESET (plus ou moins transparent selon le montant de paramètres cochés)
        ResetParametersPageViewModel.Instance.SetResetButtonOpacity();
    }

    void ResetButton_OnClicked(object sender, EventArgs e)
    {
        // Resets only the settings whose checkboxes are checked.
        ResetParametersPageViewModel.Instance.ResetSelectedSettings();
    }

    void ResetAllButton_OnClicked(object sender, EventArgs e)
    {
        // Nothing is reset here; this only opens the dialog held by ResetDialogViewModel.
        ResetDialogViewModel.Instance.OpenDialog();
    }
}
