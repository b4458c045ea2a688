using VeldeLia.Mobile.Pages.MeasuresPages;
using VeldeLia.Mobile.ViewModels.PagesViewModels;

namespace VeldeLia.Mobile.Components.MeasuresPageComponents;

public partial class StartMeasureArea : Frame
{
    public StartMeasureArea()
    {
        InitializeComponent();
        // Binds to the shared singleton, so this area sees the same measure state as other views
        // using Instance.
        BindingContext = MeasurePageViewModel.Instance;
    }

    /// <summary>
    /// Méthode évènementielle déclenchée lors du clic sur le bouton de redirection vers la page de paramétrage de la mesure
    /// </summary>
    private async void MeasureSettingsButton_Clicked(object sender, EventArgs e)
    {
        // Pushes only when the stack holds just the root page, so repeated taps cannot stack extra
        // settings pages.
        if(Navigation.NavigationStack.Count < 2)
        {
            await Navigation.PushAsync(new MeasureSettingsPage());
            MeasureSettingsPageViewModel.Instance.InitSettings();
        }
    }

    /// <summary>
    /// Méthode évènementielle déclenchée lors du clic sur le bouton de démarrage d'une mesure
    /// </summary>
    private void StartMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.StartMeasure();
    }
}
