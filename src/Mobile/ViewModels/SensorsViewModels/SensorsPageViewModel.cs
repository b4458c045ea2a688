/*
 * Drives the sensors page in three parts. The favorite card shows the stored last connected
 * sensor. The scan lists nearby BLE sensors. The connected block shows the active sensor's
 * identity, battery and Vallatra Web availability. A scan resets state, may walk through Bluetooth
 * and location permission prompts, and then runs the BLE search. The Add methods put raw devices
 * in BleDevicesList and display models in ListOfDevices, and flag the favorite as available when
 * it shows up. BleDevicesList is shared with the connection dialog, which looks devices up there
 * by name. _searchButtonNumberOfClick keeps a second scan from starting while one is running.
 */
using Newtonsoft.Json;
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Datas;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.VallatraWeb;
using VeldeLia.VallatraWeb.VallatraWebResponses;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services;
using VeldeLia.Utils;
using System.Collections.ObjectModel;

using AppRes = VeldeLia.Resources.Strings.AppRes;

namespace VeldeLia.Mobile.ViewModels.SensorsViewModels
{
    public class SensorsPageViewModel : BaseViewModel
    {
        public static SensorsPageViewModel Instance { get; } = new SensorsPageViewModel();

        /// <summary>
        /// A public field, not a notifying property, that InitializeListOfDevices replaces with a
        /// new list. Code holding the old reference therefore stops seeing new devices.
        /// </summary>
        public List<IDevice> BleDevicesList = new List<IDevice>();

        /// <summary>
        /// Loaded by SetFavoriteSensor. The Add methods compare device names with its SerialNumber,
        /// so it must be loaded before any device arrives, which the constructor ensures.
        /// </summary>
        private LastConnectedSensor _favoriteSensor;
        /// <summary>
        /// Raises no notification. SetFavoriteSensorAvailability must run to push its value into
        /// the card.
        /// </summary>
        public bool IsFavoriteSensorAvailable = false;

        public SensorsPageViewModel()
        {
            SetFavoriteSensor();
        }

        /// <summary>
        /// Returns the page to its unconnected state. It reloads the favorite, since a connection
        /// may have rewritten it, and shows it as unavailable until the next scan.
        /// </summary>
        public void DisconnectToDevices()
        {
            IsVisibleNotConnectedBlock = true;
            IsVisibleConnectedBlock = false;
            ClearList();
            SetFavoriteSensor();
            IsFavoriteSensorAvailable = false;
            SetFavoriteSensorAvailability();
        }

        /* ------ Favorite sensor Part ------*/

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

        public bool IsVisibleFavoriteSensorCardContent { get => GetValue<bool>(); set => SetValue(value); }

        public void SetFavoriteSensor()
        {
            // An empty Name in the first stored row means no sensor was ever recorded, so the info
            // text is shown instead of the card content.
            _favoriteSensor = new LastConnectedSensor().Select()[0];
            if(_favoriteSensor.Name != "")
            {
                FavoriteSensorName = _favoriteSensor.Name;
                FavoriteSensorSerialNumber = _favoriteSensor.SerialNumber;
                // Formatted with the current culture's long date pattern, so only the day is
                // shown.
                FavoriteSensorLastConnexion = _favoriteSensor.LastConnexion.ToLongDateString();
                IsVisibleFavoriteSensorCardContent = true;
                IsVisibleFavoriteSensorInfoText = false;
            }
            else
            {
                IsVisibleFavoriteSensorCardContent = false;    
                IsVisibleFavoriteSensorInfoText = true;
            }
            // Restores full opacity in case a connection attempt left the card dimmed.
            FavoriteSensorCardOpacity = 1;
        }

        public string FavoriteSensorAvailabilityText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public Microsoft.Maui.Graphics.Color FavoriteSensorAvailabilityTextColor
        {
            get => GetValue<Microsoft.Maui.Graphics.Color>();
            set => SetValue(value);
        }

        public string FavoriteSensorAvailabilityImage
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        private void SetFavoriteSensorAvailability()
        {
            // Text, color and icon all follow the same flag. The colors come from the
            // "VallatraBlue" and "VallatraRed" keys of the first merged resource dictionary.
            FavoriteSensorAvailabilityText = IsFavoriteSensorAvailable ? 
                AppRes.SensorPage_FavoriteSensorState_SensorAvailable : 
                AppRes.SensorPage_FavoriteSensorState_SensorUnavailable;
            FavoriteSensorAvailabilityTextColor = IsFavoriteSensorAvailable ?
                (Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current?.Resources?.MergedDictionaries?.First()["VallatraBlue"] :
                (Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current?.Resources?.MergedDictionaries?.First()["VallatraRed"];
            FavoriteSensorAvailabilityImage = IsFavoriteSensorAvailable ? "bluetooth.png" : "bluetooth_red.png";
        }

        private void SetFavoriteSensorSearching()
        {
            FavoriteSensorAvailabilityText = "Recherche en cours ...";
            FavoriteSensorAvailabilityTextColor = Colors.Gray;
            // Clears the icon while a scan is running.
            FavoriteSensorAvailabilityImage = "";
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. It does nothing unless the favorite was
        /// seen in the current scan.
        /// </summary>
        public async void ConnectLastSensorConnected()
        {
            if (IsFavoriteSensorAvailable)
            {
                FavoriteSensorCardOpacity = 0.5;
                // The favorite is kept only in BleDevicesList, not in ListOfDevices, and is found
                // there by serial number.
                IDevice device = BleDevicesList.Find(x => x.Name == _favoriteSensor.SerialNumber);
                if(await BluetoothService.Instance.ConnectBluetootSensor(device))
                {
                    // The timestamp is stored only when the connection succeeds.
                    _favoriteSensor.LastConnexion = DateTime.Now;
                    _favoriteSensor.Update();
                }
                // Yields once before the card goes back to full opacity.
                await Task.Delay(1);
                FavoriteSensorCardOpacity = 1;
            }
        }

        public bool IsVisibleFavoriteSensorInfoText { get => GetValue<bool>(); set => SetValue(value); }
        public double FavoriteSensorCardOpacity { get => GetValue<double>(); set => SetValue(value); }

        /* ------ List Sensors Part ------*/

        // List of detected devices
        public ObservableCollection<SensorModel> ListOfDevices
        {
            get => GetValue <ObservableCollection<SensorModel>>();
            set => SetValue(value);
        }

        // Re-initialize the devices liste
        public void InitializeListOfDevices()
        {
            // Replaces both collections rather than clearing them, so the bound list is swapped
            // through SetValue.
            ListOfDevices = new ObservableCollection<SensorModel>();
            BleDevicesList = new List<IDevice>();
            IsVisibleNotConnectedBlock = true;
            IsVisibleConnectedBlock = false;
        }

        internal void ClearList() 
        {
            // Empties the existing instances in place, unlike InitializeListOfDevices.
            ListOfDevices.Clear();
            BleDevicesList.Clear();
        }

        // Search variables and methods
        
        public bool IsVisibleLoader
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool IsVisibleSearchButton
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Keeps the loader and the search button mutually exclusive.
        /// </summary>
        public void SetVisibleSearchButtonOrLoader(bool isSearching)
        {
            IsVisibleLoader = isSearching;
            IsVisibleSearchButton = !isSearching;
        }

        /// <summary>
        /// A scan runs only while this is at most 0. It is raised to 1 at the start and brought
        /// back down on each exit path. A tap during a scan sees 1 and is ignored.
        /// </summary>
        private int _searchButtonNumberOfClick = 0;

        public async Task SearchAllSensorsBleAndUsb()
        {
            if(_searchButtonNumberOfClick <= 0)
            {
                _searchButtonNumberOfClick++;
                // Reset before listing starts, so only devices seen in this scan can mark the
                // favorite as available.
                IsFavoriteSensorAvailable = false;
                SetFavoriteSensorSearching();
                InitializeListOfDevices();
                SearchUsbDevices();
                // When Bluetooth status is already fine, the scan starts directly. Otherwise the
                // user is asked in a dialog before any permission is requested.
                if (await PermissionsService.Instance.CheckBluetoothStatus())
                {
                    await SearchBluetoothDevices();
                }
                else if (await
                    Shell.Current.DisplayAlert(
                        AppRes.SensorPage_DialogTitle_Permissions, 
                        AppRes.SensorPage_DialogTexte_CollectBacgroundDatas, 
                        AppRes.SensorPage_DialogButton_Accept, 
                        AppRes.SensorPage_DialogButton_Deny))
                {
                    var permission = await PermissionsService.Instance.RequestBluetoothAccess();
                    // Scanning needs both Bluetooth access and the always-on location permission.
                    if (permission) { permission = await Permissions.CheckStatusAsync<Permissions.LocationAlways>() == PermissionStatus.Granted; }

                    if (permission) { await SearchBluetoothDevices(); }
                    else if (PlatformChecker.IsAndroid())
                    {
                        // On Android, location is requested separately. The scan runs only if both
                        // location and BluetoothPermissions end up granted.
                        if (await Permissions.CheckStatusAsync<Permissions.LocationAlways>() != PermissionStatus.Granted)
                        {
                            await Permissions.RequestAsync<Permissions.LocationAlways>();
                            if (await Permissions.CheckStatusAsync<Permissions.LocationAlways>() == PermissionStatus.Granted)
                            {
                                if (new BluetoothPermissions().CheckStatusAsync().Result == PermissionStatus.Granted)
                                {
                                    await SearchBluetoothDevices();
                                }
                            }
                            else
                            {
                                await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedLocalicationAndProximityAuthorization);
                                _searchButtonNumberOfClick--;
                            }
                        }
                    }
                    else
                    {
                        await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedBluetoothAuthorization);
                        _searchButtonNumberOfClick--;
                    }
                    // After the permission path, whatever its outcome, the loader is hidden and
                    // the counter is set back to 0 so the next tap can retry.
                    SetVisibleSearchButtonOrLoader(false);
                    _searchButtonNumberOfClick = 0;
                }
                else
                {
                    // The user declined the dialog, so the counter returns to 0.
                    _searchButtonNumberOfClick--;
                }
                // Runs after every branch, once any scan has finished, so the card reflects
                // whether the favorite was seen.
                SetFavoriteSensorAvailability();
            }
        }

        public void SearchUsbDevices()
        {
        }

        public async Task SearchBluetoothDevices()
        {

            // With Bluetooth on, the loader is shown and the scan is awaited. If no device was
            // collected, an information snackbar reports it.
            if (await BluetoothService.Instance.IsBluetoothStateOn())
            {
                SetVisibleSearchButtonOrLoader(true);
                await BluetoothService.Instance.StartSearchBleDevices();
                if (BleDevicesList.Count == 0) { await InformationSnackbar.Instance.ShowSnackbar(AppRes.SensorPage_SnackBar_NoSensorDetected); }
            }
            else
            {
                SetVisibleSearchButtonOrLoader(false);
                if (PlatformChecker.IsAndroid())
                {
                    await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedBluetoothActivation);
                }
                else if(await BluetoothService.Instance.IsBluetoothStateUnKnow())
                {
                    await Task.Delay(1500);
                    await SearchBluetoothDevices();
                    return;
                }
                else
                {
                    await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedBluetoothAuthorizationAndActivation);
                }
            }
            // Releases the guard taken in SearchAllSensorsBleAndUsb.
            _searchButtonNumberOfClick--;
        }

        public void AddVallatraStickBleToList(IDevice device)
        {
            // A new non-favorite device goes into both lists. The favorite goes only into
            // BleDevicesList and sets the availability flag. A device already in BleDevicesList is
            // ignored.
            if (!BleDevicesList.Contains(device) && device.Name != _favoriteSensor.SerialNumber)
            {
                BleDevicesList.Add(device);
                ListOfDevices.Add(new VallatraStickModel(device.Name, "bluetooth.png"));
            }
            else if (!BleDevicesList.Contains(device))
            {
                BleDevicesList.Add(device);
                IsFavoriteSensorAvailable = true;
            }
        }

        public void AddVallatraGmBleToList(IDevice device)
        {
            // The else branch takes both the favorite and devices already listed. It keeps the
            // entry with the lower Rssi among devices of the same name, adds a display model only
            // when BleDevicesList was empty, and sets the availability flag on every call that
            // reaches it.
            if (!BleDevicesList.Contains(device) && device.Name != _favoriteSensor.SerialNumber)
            {
                BleDevicesList.Add(device);
                ListOfDevices.Add(new VallatraGmModel(device.Name, "bluetooth.png"));
            }
            else
            {
                if (Instance.BleDevicesList.Count > 0)
                {
                    // Iterates over a copy, so removing and adding entries inside the loop does
                    // not disturb the enumeration.
                    foreach (IDevice sensor in Instance.BleDevicesList.ToList())
                    {
                        if (sensor.Name == device.Name && device.Rssi < sensor.Rssi)
                        {
                            BleDevicesList.Remove(sensor);
                            BleDevicesList.Add(device);
                        }
                    }
                }
                else
                {
                    ListOfDevices.Add(new VallatraGmModel(device.Name, "bluetooth.png"));
                    BleDevicesList.Add(device);
                }
                BleDevicesList.Add(device);
                IsFavoriteSensorAvailable = true;
            }
        }

        public void AddSensorUsbToList()
        {
            // A USB entry has an empty name, so the dialog designation shows only the USB suffix.
            ListOfDevices.Add(new VallatraStickModel("", "usbport.png"));
        }

        /* ------ Connect to devices part ------ */

        public bool IsVisibleConnectedBlock { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleNotConnectedBlock { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Graphs are initialized and web availability is awaited before the connected block is
        /// shown. The text properties are then refreshed from the session sensor.
        /// </summary>
        public async Task ConnectToDevices()
        {
            GraphsViewModels.GraphsPageViewModel.Instance.InitGraphs();
            await UpdateVallatraWebDisponibility();
            IsVisibleNotConnectedBlock = false;
            IsVisibleConnectedBlock = true;
            UpdateNameAndSerialNumberCommunicationTypeText();
        }

        /* ------- Connect sensor User control properties ------*/

        // Sensore name and serial number
        public string SensorNameText => GlobalSession.Instance.Sensor?.Name;
        public string SerialNumberText => GlobalSession.Instance.Sensor?.SerialNumber;

        // Communitation image
        public string CommunicationTypeImagePath => GlobalSession.Instance.Sensor?.CommunicationType;

        // Vallatra Web Disponibility
        public bool IsVisibleVallatraWebDisponibility { get => GetValue<bool>(); set => SetValue(value); }
        public Microsoft.Maui.Graphics.Color ColorVallatraWebDisponibility { get => GetValue<Microsoft.Maui.Graphics.Color>(); set => SetValue(value); }
        public string TextVallatraWebDisponibility { get => GetValue<string>(); set => SetValue(value); }

        public async Task UpdateVallatraWebDisponibility()
        {
            //Cf voir si Vallatra Web est disponible
            if(AppSettings.Select()[0].IsAuthorizeRadiameterSendDatas && GlobalSession.Instance.Sensor == VallatraStickModel.Instance) 
            {
                var networkHistoryOutput = await VallatraWebService.Instance.GetUserSensors();
                // The third item of the result holds the sensors linked to the user's web session,
                // and it is cached in GlobalSession.
                GlobalSession.Instance.ListOfAvailableSensorsForYourVallatraWebSession = networkHistoryOutput.Item3;
                // Uses an exact, case-sensitive comparison of the formatted serial with the
                // stick's serial. A match shows green text and anything else shows red text.
                if (GlobalSession.Instance.ListOfAvailableSensorsForYourVallatraWebSession.Exists(e => string.Equals(e.SerialNumber.Formatted, VallatraStickModel.Instance.SerialNumber) == true))
                {
                    IsVisibleVallatraWebDisponibility = true;
                    ColorVallatraWebDisponibility = Microsoft.Maui.Graphics.Color.FromHex("#4CAF50");
                    TextVallatraWebDisponibility = AppRes.SensorPageView_InformativeText_AvailableOnVallatraWeb;
                }
                else
                {
                    IsVisibleVallatraWebDisponibility = true;
                    ColorVallatraWebDisponibility = (Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current?.Resources?.MergedDictionaries?.First()["VallatraRed"];
                    TextVallatraWebDisponibility = AppRes.SensorPageView_InformativeText_UnavailableOnVallatraWeb;
                }
            }
            else 
            {
                IsVisibleVallatraWebDisponibility = false;
            }
        }
        
        /// <summary>
        /// Raises notifications for the three computed properties.
        /// </summary>
        public void UpdateNameAndSerialNumberCommunicationTypeText()
        {
            OnPropertyChanged("SensorNameText");
            OnPropertyChanged("SerialNumberText");
            OnPropertyChanged("CommunicationTypeImagePath");
        }

        // Calibration and battery status

        public string CalibrationDateText => "-";

        public string BatteryText { get => GetValue<string>(); set => SetValue(value); }

        public Microsoft.Maui.Graphics.Color BatteryTextColor
        {
            get => GetValue<Microsoft.Maui.Graphics.Color>();
            set => SetValue(value);
        }

        
        public string BatteryImagePath
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public void UpdateBattery()
        {
            
            // The text is built from the raw level and then overridden at the two ends. For
            // example, 85 gives "85 %" with the 80–100 icon, 120 gives "100 %", and -5 gives "0
            // %".
            BatteryText = GlobalSession.Instance.Sensor?.BatteryLevel + " %";
            

             
            // GlobalSession.Instance.Sensor must be set here. The bands use strict lower bounds,
            // so 60 falls into the 40–60 icon and 20 into the 0–20 icon.
            if (GlobalSession.Instance.Sensor.BatteryLevel >= 100)
            {
                BatteryText = "100 %";
                BatteryImagePath = "battery_80_100.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#13B7BB");
            }
            else if (GlobalSession.Instance.Sensor.BatteryLevel > 80)
            {
                BatteryImagePath = "battery_80_100.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#13B7BB");
            }
            else if (GlobalSession.Instance.Sensor.BatteryLevel > 60)
            {
                BatteryImagePath = "battery_60_80.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#13B7BB");
            }
            else if (GlobalSession.Instance.Sensor.BatteryLevel > 40)
            {
                BatteryImagePath = "battery_40_60.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#477591");
            }
            else if (GlobalSession.Instance.Sensor.BatteryLevel > 20)
            {
                BatteryImagePath = "battery_20_40.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#f0c247"); 
            }
            else if (GlobalSession.Instance.Sensor.BatteryLevel > 0)
            {
                BatteryImagePath = "battery_0_20.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#fc616b");
            }
            else
            {
                BatteryText = "0 %";
                BatteryImagePath = "battery_0_20.png";
                BatteryTextColor = Microsoft.Maui.Graphics.Color.FromArgb("#fc616b");
            }
        }
        
    }
}
