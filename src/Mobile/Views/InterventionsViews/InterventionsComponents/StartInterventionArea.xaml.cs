/*
 * Binds this frame to the shared intervention page view model instance and passes its button click
 * to that instance's StartIntervention, so the view keeps no state of its own.
 */
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

public partial class StartInterventionArea : Frame
{
    public StartInterventionArea()
    {
        InitializeComponent();
        BindingContext = InterventionPageViewModel.Instance;
    }
    
    private void StartInterventionButton_OnClicked(object sender, EventArgs e)
    {
        InterventionPageViewModel.Instance.StartIntervention();
    }
}
