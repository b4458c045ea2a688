/*
 * Drives the sensors page: it searches for USB sensors into ListOfDevices, connects to the picked
 * one, and shows the connected sensor's name, serial number, battery, calibration date and
 * VallatraWeb availability. Whether a sensor is connected is read from
 * GlobalSession.Instance.Sensor rather than stored here, so the page sees changes when
 * SetConnectedComponents or SetNotConnectedComponents raise their notifications. The favorite
 * sensor card reflects the first LastConnectedSensor row. That row is loaded in the constructor
 * and after a disconnect, and it is rewritten with the current sensor on each visual connect.
 * Connecting and disconnecting also call into the measures and graphs view models.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;
using VeldeLia.VallatraWeb.VallatraWebResponses;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services.USB;
using Color = Microsoft.Maui.Graphics.Color;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;

public class SensorsPageViewModelDesktop : BaseViewModel
{
    public static SensorsPageViewModelDesktop Instance { get; } = new SensorsPageViewModelDesktop();
    
    /// <summary>
    /// This is a public field, not a notifying property. Setting it does not update the
    /// availability text, colour or image until SetFavoriteSensorAvailability runs.
    /// </summary>
    public bool IsFavoriteSensorAvailable = false;
    /// <summary>
    /// Holds the row loaded by SetFavoriteSensor. UpdateFavoriteSensor edits and saves this same
    /// object, so it has to be loaded first, as the constructor does.
    /// </summary>
    private LastConnectedSensor favoriteSensor;

    /// <summary>
    /// IsFavoriteSensorAvailable is still false at this point, so the availability area starts with
    /// the unavailable text, the red colour and the red image.
    /// </summary>
    public SensorsPageViewModelDesktop()
    {
        SetFavoriteSensor();
        SetFavoriteSensorAvailability();
        IsVisibleSearchButton = true;
        ListOfDevices = new ObservableCollection<SensorModel>();
    }

    /// <summary>
    /// Disconnects the USB sensor and pauses one second. It then refreshes the layout from
    /// GlobalSession, notifies the measures page, and reloads the favorite card from storage.
    /// </summary>
    public async Task DisconnectToDevices()
    {
        UsbService.Instance.DisconnectUsbSensor();
        await Task.Delay(1000);
        SetNotConnectedComponents();
        MeasuresPageViewModelDesktop.Instance.DisconnectToDevices();
        SetFavoriteSensor();
    }
    public string FavoriteSensorName
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string FavoriteSensorSerialNumber
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string FavoriteSensorLastConnexion
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public bool IsVisibleFavoriteSensorCardContent
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    public string FavoriteSensorAvailabilityText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public Color FavoriteSensorAvailabilityTextColor
    {
        get => GetValue<Color>();
        set => SetValue(value);
    }
    public string FavoriteSensorAvailabilityImage
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// An empty stored Name means no sensor has been saved yet, so the card content is hidden and
    /// the info text is shown instead. The date uses the current culture's long date pattern.
    /// Opacity is reset to 1 in both cases.
    /// </summary>
    public void SetFavoriteSensor()
    {
        favoriteSensor = new LastConnectedSensor().Select()[0];
        if (favoriteSensor.Name != "")
        {
            FavoriteSensorName = favoriteSensor.Name;
            FavoriteSensorSerialNumber = favoriteSensor.SerialNumber;
            FavoriteSensorLastConnexion = favoriteSensor.LastConnexion.ToLongDateString();
            IsVisibleFavoriteSensorCardContent = true;
            IsVisibleFavoriteSensorInfoText = false;
        }
        else
        {
            IsVisibleFavoriteSensorCardContent = false;
            IsVisibleFavoriteSensorInfoText = true;
        }

        FavoriteSensorCardOpacity = 1d;
    }

    /// <summary>
    /// Writes the session's sensor into the favorite row. The name depends on whether GlobalSession
    /// holds the VallatraStick singleton, the serial number comes from the argument, and the
    /// timestamp is local time.
    /// </summary>
    private void UpdateFavoriteSensor(SensorModel sensor)
    {
        favoriteSensor.Name = GlobalSession.Instance.Sensor == VallatraStickModel.Instance ? "VallatraStick " : "Vallatra GM" ;
        favoriteSensor.SerialNumber = sensor.SerialNumber;
        favoriteSensor.LastConnexion = DateTime.Now;
        favoriteSensor.Update();
    }

    /// <summary>
    /// Colours are taken from the first merged resource dictionary under the VallatraBlue and
    /// VallatraRed keys.
    /// </summary>
    private void SetFavoriteSensorAvailability()
    {
        FavoriteSensorAvailabilityText = IsFavoriteSensorAvailable ? AppRes.SensorPage_FavoriteSensorState_SensorAvailable : AppRes.SensorPage_FavoriteSensorState_SensorUnavailable;
        FavoriteSensorAvailabilityTextColor = IsFavoriteSensorAvailable ? (Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"] : (Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["VallatraRed"];
        FavoriteSensorAvailabilityImage = IsFavoriteSensorAvailable ? "bluetooth.png" : "bluetooth_red.png";
    }

    public bool IsVisibleFavoriteSensorInfoText
    {
        get => GetValue<bool>();
        set => SetValue(value);
        
    }

    public double FavoriteSensorCardOpacity
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    public bool IsVisibleSearchButton
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool IsVisibleSearchLoader
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Swaps the search button for a loader, clears earlier results and starts USB detection. After
    /// the pause, any entries added to ListOfDevices during the wait count as found, and a long
    /// toast reports when there are none. The button comes back in either case.
    /// </summary>
    public async Task SearchSensors()
    {
        IsVisibleSearchLoader = true;
        IsVisibleSearchButton = false;
        ListOfDevices.Clear();
        UsbService.Instance.GetUsbSensorFenbetorDetected();
        await Task.Delay(2000); // On attends le temps des threads de connexion Usb
        if (ListOfDevices.Count < 1)
        {
            await Toast.Make(AppRes.Notifications_NoSensorDetected, ToastDuration.Long, 14d)
                .Show();
        }
        
        IsVisibleSearchLoader = false;
        IsVisibleSearchButton = true;
    }

    public ObservableCollection<SensorModel> ListOfDevices
    {
        get => GetValue<ObservableCollection<SensorModel>>();
        set => SetValue(value);
    }

    /// <summary>
    /// The image name "usbport.png" is also the communication type that ConnectToSensor tests, so
    /// USB entries have to carry exactly this string.
    /// </summary>
    public void AddSensorUsbToList(string comPort)
    {
        ListOfDevices.Add(
            new VallatraStickModel(comPort, "usbport.png"
            ));
    }

    /// <summary>
    /// Sensors with any other communication type are ignored.
    /// </summary>
    public void ConnectToSensor(SensorModel sensor)
    {
        if (sensor.CommunicationType == "usbport.png")
        {
            UsbService.Instance.ConnectToUsbSensor(sensor.SerialNumber);
        }
    }
    
    /// <summary>
    /// Expects GlobalSession.Instance.Sensor to be set. Clears the search results, refreshes the
    /// connected layout and sensor texts, saves the sensor as the favorite and rebuilds the graphs.
    /// The VallatraWeb check is awaited last, after all of these local updates.
    /// </summary>
    public async Task ConnectToSensorVisualy()
    {
        ListOfDevices.Clear();
        SetConnectedComponents();
        UpdateNameAndSerialNumberCommunicationTypeText();
        UpdateCalibrationDateText();
        MeasuresPageViewModelDesktop.Instance.SetConnectedComponents();
        UpdateFavoriteSensor(GlobalSession.Instance.Sensor);
        GraphsPageViewModelDesktop.Instance.InitGraphs();
        await UpdateVallatraWebDisponibility();
    }

    /// <summary>
    /// Has no backing value and is computed from GlobalSession, which is why SetConnectedComponents
    /// and SetNotConnectedComponents raise its notification explicitly.
    /// </summary>
    public bool AreVisibleConnectedComponents
    {
        get => GlobalSession.Instance.Sensor != null; 
    }

    /// <summary>
    /// A connected page shows neither the search button nor the loader. SetNotConnectedComponents
    /// brings back only the button.
    /// </summary>
    public void SetConnectedComponents()
    {
        OnPropertyChanged(nameof(AreVisibleConnectedComponents));
        OnPropertyChanged(nameof(AreVisibleNotConnectedComponents));
        
        IsVisibleSearchButton = false;
        IsVisibleSearchLoader = false;
    }

    public bool AreVisibleNotConnectedComponents
    {
        get => GlobalSession.Instance.Sensor == null; 
    }
    
    public void SetNotConnectedComponents()
    {
        OnPropertyChanged(nameof(AreVisibleConnectedComponents));
        OnPropertyChanged(nameof(AreVisibleNotConnectedComponents));
        
        IsVisibleSearchButton = true;
    }

    /// <summary>
    /// Any sensor other than the VallatraStick singleton, including no sensor, is labelled
    /// "Vallatra GM". The serial number and communication type are null when no sensor is
    /// connected.
    /// </summary>
    public string SensorNameText
    {
        get => GlobalSession.Instance.Sensor == VallatraStickModel.Instance ? "VallatraStick" : "Vallatra GM";
    }
    public string SerialNumberText
    {
        get => GlobalSession.Instance.Sensor?.SerialNumber;
    }
    public string CommunicationTypeImagePath
    {
        get => GlobalSession.Instance.Sensor?.CommunicationType;
    }

    public void UpdateNameAndSerialNumberCommunicationTypeText()
    {
        OnPropertyChanged(nameof(SensorNameText));
        OnPropertyChanged(nameof(SerialNumberText));
        OnPropertyChanged(nameof(CommunicationTypeImagePath));
    }

    public string BatteryText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public Color BatteryTextColor
    {
        get => GetValue<Color>();
        set => SetValue(value);
    }
    public string BatteryImagePath
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// Requires a connected sensor. Cases are tested from the top and the first match wins. For
    /// example, 85 matches &gt; 80, exactly 80 falls to &gt; 60 and gets the 60-80 image, and 45
    /// gets the 40-60 image.
    /// </summary>
    public void UpdateBattery()
    {
        // This default text is overwritten only by the 100-or-more case, which caps it at "100 %",
        // and the 0-or-below case, which shows "0 %".
        BatteryText = GlobalSession.Instance.Sensor.BatteryLevel + " %";
        switch (GlobalSession.Instance.Sensor.BatteryLevel)
        {
            case >= 100:
                BatteryText = "100 %";
                BatteryImagePath = "battery_80_100.png";
                BatteryTextColor = Color.FromArgb("#13B7BB");
                break;
            case > 80:
                BatteryImagePath = "battery_80_100.png";
                BatteryTextColor = Color.FromArgb("#13B7BB");
                break;
            case > 60:
                BatteryImagePath = "battery_60_80.png";
                BatteryTextColor = Color.FromArgb("#13B7BB");
                break;
            case > 40:
                BatteryImagePath = "battery_40_60.png";
                BatteryTextColor = Color.FromArgb("#477591");
                break;
            case > 20:
                BatteryImagePath = "battery_20_40.png";
                BatteryTextColor = Color.FromArgb("#f0c247");
                break;
            case > 0:
                BatteryImagePath = "battery_0_20.png";
                BatteryTextColor = Color.FromArgb("#fc616b");
                break;
            default:
                BatteryText = "0 %";
                BatteryImagePath = "battery_0_20.png";
                BatteryTextColor = Color.FromArgb("#fc616b");
                break;
        }
    }

    /// <summary>
    /// Shows "-" unless the connected sensor is the VallatraStick singleton, in which case its
    /// calibration date string is shown.
    /// </summary>
    public string CalibrationDateText
    {
        get => GlobalSession.Instance.Sensor == null || GlobalSession.Instance.Sensor != VallatraStickModel.Instance ? "-" : VallatraStickModel.Instance.CalibrationDate;
    }

    public void UpdateCalibrationDateText()
    {
        OnPropertyChanged(nameof(CalibrationDateText));
    }

    public bool IsVisibleVallatraWebDisponibility
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    public Color ColorVallatraWebDisponibility
    {
        get => GetValue<Color>();
        set => SetValue(value);
    }
    public string TextVallatraWebDisponibility
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// The status is visible only when the VallatraStick is connected and the settings allow
    /// sending radiameter data. The user's sensors are fetched from VallatraWeb and kept in
    /// GlobalSession. The stick counts as available when some Formatted serial number equals its
    /// own with an exact ordinal, case-sensitive comparison, which gives green text; otherwise the
    /// text is red.
    /// </summary>
    public async Task UpdateVallatraWebDisponibility()
    {
        if (GlobalSession.Instance.Sensor == VallatraStickModel.Instance)
        {
            if (AppSettings.Select()[0].IsAuthorizeRadiameterSendDatas)
            {
                Tuple<bool?, uint?, List<AvailableSensorsResponseJson>> response =
                    await VallatraWebService.Instance.GetUserSensors();
                // Only the list in Item3 is used; the other two tuple items are ignored here.
                GlobalSession.Instance.ListOfAvailableSensorsForYourVallatraWebSession = response.Item3;
                
                if (GlobalSession.Instance.ListOfAvailableSensorsForYourVallatraWebSession.Exists(
                        e => string.Equals(e.SerialNumber.Formatted, VallatraStickModel.Instance.SerialNumber)))
                {
                    IsVisibleVallatraWebDisponibility = true;
                    ColorVallatraWebDisponibility = Color.FromHex("#4CAF50");
                    TextVallatraWebDisponibility = AppRes.SensorPageView_InformativeText_AvailableOnVallatraWeb;
                }
                else
                {
                    IsVisibleVallatraWebDisponibility = true;
                    ColorVallatraWebDisponibility = (Color)Microsoft.Maui.Controls.Application.Current?.Resources.MergedDictionaries.First()["VallatraRed"];
                    TextVallatraWebDisponibility = AppRes.SensorPageView_InformativeText_UnavailableOnVallatraWeb;
                }
            }
            else
            {
                IsVisibleVallatraWebDisponibility = false;
            }
        }
        else
        {
            IsVisibleVallatraWebDisponibility = false;
        }
    }
}
