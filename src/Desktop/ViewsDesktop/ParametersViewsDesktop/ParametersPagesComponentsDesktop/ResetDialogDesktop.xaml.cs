/*
 * Confirmation popup for resetting settings: Cancel only closes it through the shared dialog view
 * model, while Delete resets all settings, closes it, then awaits the validation text.
 */
using VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.ComponentsViewModelsDesktop.ParametersComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;

public partial class ResetDialogDesktop : SfPopup
{
  /// <summary>
  /// Shared instance built once on first use; the public constructor still permits others.
  /// </summary>
  public static ResetDialogDesktop Instance { get; } = new ResetDialogDesktop();

  public ResetDialogDesktop()
  {
    InitializeComponent();
  }

  private void CancelButton_Clicked(object sender, EventArgs e)
  {
    ResetDialogViewModelDesktop.Instance.CloseDialog();
  }

  private async void DeleteButton_Clicked(object sender, EventArgs e)
  {
    ResetDialogViewModelDesktop.Instance.ResetAllSettings();
    ResetDialogViewModelDesktop.Instance.CloseDialog();
    // Runs after the reset and close, so the validation text appears once the popup is dismissed.
    await ResetParametersPageViewModelDesktop.Instance.ShowValidationText();
  }
}
