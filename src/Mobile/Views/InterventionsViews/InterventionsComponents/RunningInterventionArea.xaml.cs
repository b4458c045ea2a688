/*
 * Binds this view to the static intervention page view model and, when the end button is clicked,
 * shows the stop-intervention dialog.
 */
using System;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;

namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;


public partial class RunningInterventionArea 
{
    public RunningInterventionArea()
    {
        InitializeComponent();
        BindingContext = InterventionPageViewModel.Instance; 
    }
    
    private void EndInterventionButton_OnClicked(object sender, EventArgs e)
    {
        // This handler only opens the dialog and does not itself end the intervention.
        StopInterventionDialog.Instance
            .Show(
                );
    }
}
