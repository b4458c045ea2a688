/*
 * Handles the reset dialog's buttons by passing them to the shared view model: cancel only closes
 * the dialog, while reset clears every setting and closes it before the page shows its validation
 * text.
 */
using VeldeLia.Mobile.ViewModels.ParametersViewModels;

namespace VeldeLia.Mobile.Views.ParametersViews.ParametersComponents;

public partial class ResetDialog
{
    #region Instance

    public static ResetDialog Instance { get; } = new ResetDialog();

    #endregion

    #region Constructors

    public ResetDialog()
    {
        InitializeComponent();
    }

    #endregion

    #region Event handler

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        ResetDialogViewModel.Instance.CloseDialog();
    }

    private async void ResetButton_Clicked(object sender, EventArgs e)
    {
        ResetDialogViewModel.Instance.ResetAllSettings();
        ResetDialogViewModel.Instance.CloseDialog();

        // This runs only after the reset and close calls have returned, so the page's text follows
        // the cleared settings.
        await ResetParametersPageViewModel.Instance.ShowValidationText();
    }

    #endregion
}
