/*
 * A popup that confirms stopping an intervention: cancel only closes it through the dialog view
 * model, while confirm first stops the intervention through the page view model, then closes.
 */
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels.InterventionComponentsViewModels;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

public partial class StopInterventionDialog : SfPopup
{   
    /// <summary>
    /// A shared instance created once on first use of the type; the constructor stays public, so
    /// separate instances are also possible.
    /// </summary>
    public static StopInterventionDialog Instance { get; } = new();
    
    public StopInterventionDialog()
    {
        InitializeComponent();
    }
    
    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        StopInterventionDialogViewModel.Instance.CloseDialog();
    }

    private void ValidButton_OnClicked(object sender, EventArgs e)
    {
        InterventionPageViewModel.Instance.StopIntervention();
        StopInterventionDialogViewModel.Instance.CloseDialog();
    }
}
