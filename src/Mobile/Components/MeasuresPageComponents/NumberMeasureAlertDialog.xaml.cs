/*
 * A popup dialog with no state of its own: its bindings and both button handlers go to the single
 * shared view model instance.
 */
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Mobile.Components.MeasuresPageComponents;

public partial class NumberMeasureAlertDialog : SfPopup
{
    public NumberMeasureAlertDialog()
    {
        InitializeComponent();
        // XAML bindings resolve against the same shared view model that the button handlers call.
        BindingContext = NumberMeasureAlertDialogViewModel.Instance;
    }

    /// <summary>
    /// One shared dialog, built when the class is first used.
    /// </summary>
    public static NumberMeasureAlertDialog Instance { get; } = new();

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        NumberMeasureAlertDialogViewModel.Instance.CloseDialog();
    }

    private void ManageMeasureButton_Clicked(object sender, EventArgs e)
    {
        NumberMeasureAlertDialogViewModel.Instance.ManageMeasures();
    }
}
