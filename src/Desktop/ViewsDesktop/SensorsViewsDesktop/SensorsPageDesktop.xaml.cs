/*
 * Desktop sensors page that binds to the shared sensors view model singleton and forwards its
 * search and disconnect clicks to it, while a tapped list item opens the connection dialog for
 * that sensor.
 */
using VeldeLia.Desktop.ViewModelsDesktop.ComponentsViewModelsDesktop.SensorsComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Sensors.Global;
using Debug = System.Diagnostics.Debug;

namespace VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop;

public partial class SensorsPageDesktop : ContentView
{
    public SensorsPageDesktop()
    {
        InitializeComponent();

        // Every page instance binds to the same singleton, so all of them show the same sensor
        // state.
        BindingContext = SensorsPageViewModelDesktop.Instance;
    }

    private async void SearchSensorButton_OnClicked(object sender, EventArgs e)
    {
        await SensorsPageViewModelDesktop.Instance.SearchSensors();
    }

    private void
        SfListView_OnItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
    {
        // An item of any other type makes this cast throw an InvalidCastException.
        var item = (SensorModel)e.DataItem;  // Doit caster les infos reçu de l'event as SensorModel, pour les récupérées
        ConnexionDialogViewModelDesktop.Instance.OpenDialog(item);
    }

    private void DisconnectButton_OnClicked(object sender, EventArgs e)
    {
        SensorsPageViewModelDesktop.Instance.DisconnectToDevices();
    }
}
