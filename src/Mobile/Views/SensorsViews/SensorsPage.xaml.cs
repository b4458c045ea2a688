/*
 * Code-behind for the sensor list page that binds to the shared view model, sizes images by device
 * and screen class, and passes UI events on to the view models or the global session. On appearing
 * with no sensor in session it starts a BLE and USB search. On navigation while the stick model is
 * the current sensor, it refreshes web availability before calling the base handler.
 */
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels.SensorsComponentsViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Utils;

namespace VeldeLia.Mobile.Views.SensorsViews;

public partial class SensorsPage : GradientContentPage
{
    public SensorsPage()
    {
        InitializeComponent();
        // The view model is a singleton, so list and connection state outlive this page instance.
        BindingContext = SensorsPageViewModel.Instance;
        // Must follow InitializeComponent, because the named XAML elements it sizes only exist
        // after that call.
        SetResponsiveComponents();
    }

    protected override async void OnNavigatedTo(NavigatedToEventArgs args)
    {
        if (GlobalSession.Instance.Sensor == VallatraStickModel.Instance)
        {
            await SensorsPageViewModel.Instance.UpdateVallatraWebDisponibility();
        }

        base.OnNavigatedTo(args);
    }

    protected override async void OnAppearing()
    {
        if (GlobalSession.Instance.Sensor == null)
        {
            // Calls the event handler directly with null arguments; being async void, the search
            // is not awaited, so base.OnAppearing runs before it ends.
            SearchAllSensors(null, null);
        }
        
        base.OnAppearing();
    }

    private async void GoToPresentationProductsPage(object sender, EventArgs e)
    {
        // Only a "fr" language code picks the French page; every other code falls back to the
        // default one.
        Uri uri = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName switch
        {
            "fr" => new Uri("https://www.radiation-sensors.example/fr/marches/nucleaire/radioprotection/"),
            _ => new Uri("https://www.radiation-sensors.example/industry/nuclear/health-physics/")
        };
        await Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(uri);
    }

    private async void SearchAllSensors(object sender, EventArgs e)
    {
        await SensorsPageViewModel.Instance.SearchAllSensorsBleAndUsb();
    }

    private void ListOfDevices_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
    {
        // The cast assumes every list item is a SensorModel.
        var sensor = (SensorModel)e.DataItem;

        SensorConnexionDialogViewModel.Instance.OpenDialog(sensor);
    }

    private async void Disconnect_Clicked(object sender, EventArgs e)
    {
        await GlobalSession.Instance.Disconnect();
    }

    private void SetResponsiveComponents()
    {
        var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
        var height = mainDisplayInfo.Height;
        
        // Tablets return early, so the screen-size branches below never run for them.
        if (DeviceInfo.Current.Idiom == DeviceIdiom.Tablet)
        {
            TextMarketing.IsVisible = true;
            // Integer division of the display height in pixels, e.g. 2000 / 7 gives 285.
            SensorImage.HeightRequest = (int)height / 7;
            FavoriteSensorCard.ImageHeight = (int)height / 12;
            return;
        }
        
        // If no size check matches, the sizes set in XAML stay unchanged.
        if (ScreenSizeChecker.IsBigScreen())
        {
            FavoriteSensorCard.ImageHeight = (int)height / 26;
            SensorImage.HeightRequest = (int)height / 14;
        }
        else if (ScreenSizeChecker.IsMediumScreen())
        {
            SensorImage.HeightRequest = (int)height / 10;
            FavoriteSensorCard.ImageHeight = (int)height / 23;
            TextMarketing.IsVisible = false;
        }
        else if (ScreenSizeChecker.IsLittleScreen())
        {
            TextMarketing.IsVisible = false;
            FavoriteSensorCard.ImageHeight = (int)height / 20;
            FavoriteSensorCard.IsSerialNumberVisible = false;
            SensorImage.HeightRequest = (int)height / 9;
        }
    }
}
