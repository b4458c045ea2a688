/*
 * Code-behind for a confirmation dialog whose button handlers act through shared view model
 * singletons: dismissing only closes the dialog, while confirming cancels the open radiation
 * measure and then closes it.
 */
namespace VeldeLia.Mobile.Components.MeasuresPageComponents;

using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels;

public partial class CancelDialog
{
    
    /// <summary>
    /// A shared instance is created on first use of the class, though the public constructor still
    /// allows separate instances.
    /// </summary>
    public static CancelDialog Instance { get; } = new CancelDialog();
    
    public CancelDialog()
    {
        this.InitializeComponent();
    }
    
    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        CancelDialogViewModel.Instance.CloseDialog();
    }
    
    private void ValidButton_OnClicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.CancelOpenRadiationMeasure();
        CancelDialogViewModel.Instance.CloseDialog();
    }
}
