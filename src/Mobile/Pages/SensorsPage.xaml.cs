/*
 * Code-behind for a page that lists sensors and lets the user connect to or disconnect from them.
 * The constructor binds the page to the view model's static Instance and sizes images for the
 * screen. Each time the page appears with no sensor in the global session, it starts a search over
 * BLE and USB. Tapping a list item hands that sensor to the connection dialog's view model.
 */
using VeldeLia.Mobile.Components;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.Pages.ProductsPages;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Utils;
using Syncfusion.Maui.ListView;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.SensorsPageComponentsViewModels;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls;
using VeldeLia.Mobile.Components.SensorsPageComponents.SensorsPagesConnectedComponents;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Pages;

public partial class SensorsPage : GradientContentPage
{
    public SensorsPage()
    {
        InitializeComponent();
        BindingContext = SensorsPageViewModel.Instance;
        SetResponsiveComponents();
    }

    protected override void OnAppearing()
    {
        if (GlobalSession.Instance.Sensor == null)
        {
            // SearchAllSensors is async void, so OnAppearing does not wait for the search to
            // finish. The null arguments are never read by the handler.
            SearchAllSensors(null, null!);
        }

        base.OnAppearing();
    }

    private async void GoToPresentationProductsPage(object sender, EventArgs e)
    {
        await Navigation.PushAsync(new MenuProductsPage());
    }

    private async void SearchAllSensors(object sender, EventArgs e)
    {
        await SensorsPageViewModel.Instance.SearchAllSensorsBleAndUSB();
    }

    private void ListOfDevices_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
    {
        // The cast throws InvalidCastException if the list holds any item that is not a
        // SensorModel.
        var sensorConnectable = (Sensors.Global.SensorModel)e.DataItem;
        SensorConnexionDialogViewModel.Instance.OpenDialog(sensorConnectable);
    }

    private async void Disconnect_Clicked(object sender, EventArgs e)
    {
        await GlobalSession.Instance.Disconnect();
    }

    void SetResponsiveComponents()
    {
        var displayInfo = DeviceDisplay.MainDisplayInfo;

        // MainDisplayInfo.Height is in pixels. It is cast to int before each division, so results
        // truncate: a tablet 2400 pixels tall gets 2400 / 7 = 342 and 2400 / 12 = 200.
        var realHeight = displayInfo.Height;

        // The checks run in order and the first match returns, so a tablet never reaches the
        // screen-size checks. If nothing matches, the XAML defaults stay.
        if (DeviceInfo.Current.Idiom == DeviceIdiom.Tablet)
        {
            TextMarketing.IsVisible = true;
            SensorImage.HeightRequest = (int)realHeight / 7;
            FavoriteSensorCard.ImageHeight = (int)realHeight / 12;
            return;
        }

        if (ScreenSizeChecker.IsBigScreen())
        {
            FavoriteSensorCard.ImageHeight = (int)realHeight / 26;
            SensorImage.HeightRequest = (int)realHeight / 14;
            return;
        }

        if (ScreenSizeChecker.IsMediumScreen())
        {
            SensorImage.HeightRequest = (int)realHeight / 10;
            FavoriteSensorCard.ImageHeight = (int)realHeight / 23;
            TextMarketing.IsVisible = false;
            return;
        }

        if (ScreenSizeChecker.IsLittleScreen())
        {
            TextMarketing.IsVisible = false;
            FavoriteSensorCard.ImageHeight = (int)realHeight / 20;
            FavoriteSensorCard.IsSerialNumberVisible = false;
            SensorImage.HeightRequest = (int)realHeight / 9;
        }
    }
}
