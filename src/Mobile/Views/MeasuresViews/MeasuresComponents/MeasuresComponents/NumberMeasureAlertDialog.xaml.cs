/*
 * Code-behind for a Syncfusion popup whose buttons hand their clicks to one shared view model,
 * which carries the dialog's data and actions.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using System;
using System.IO.Compression;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class NumberMeasureAlertDialog : Syncfusion.Maui.Popup.SfPopup
{
    public static NumberMeasureAlertDialog Instance { get; } = new NumberMeasureAlertDialog();
    public NumberMeasureAlertDialog()
    {
        InitializeComponent();
        // Every instance, including the static one, binds to the same shared view model, so they
        // all show the same state.
        this.BindingContext = NumberMeasureAlertDialogViewModel.Instance;
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        NumberMeasureAlertDialogViewModel.Instance.CloseDialog();
    }

    private void ManageMeasureButton_Clicked(object sender, EventArgs e)
    {
        NumberMeasureAlertDialogViewModel.Instance.ManageMeasures();
    }
}
