/*
 * Holds one shared session: the Bluetooth device, the active sensor and the list of available
 * sensors. Assigning Sensor rewires the static Instance of every concrete SensorModel subclass.
 * Disconnect tears down the device and page view models, then clears that state, and Connect tells
 * the mobile page view models to connect.
 */
using System.Reflection;
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.VallatraWeb.VallatraWebResponses;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services;
using VeldeLia.Utils;

namespace VeldeLia;



public class GlobalSession
{
    public static GlobalSession Instance { get; } = new GlobalSession();

    public IDevice? Bluetoothdevice;
    public bool IsMeasureStarted { get; set; }
    
    
    public List<AvailableSensorsResponseJson> ListOfAvailableSensorsForYourVallatraWebSession{ get; set; }
    
    private SensorModel _sensor;
    
    public SensorModel Sensor
    {
        get
        {
            return _sensor;
        }
        set
        {
            // Every concrete SensorModel subclass in the same assembly is found by reflection;
            // each must expose a public static settable Instance property, or this loop throws.
            var sensorModelSubclasses = typeof(SensorModel).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SensorModel)) && !t.IsAbstract).ToArray();

            foreach (var subClass in sensorModelSubclasses)
            {
                var instanceProperty = subClass.GetProperty("Instance");

                // The subclass matching the value's exact type gets it as Instance and all others
                // get null, so assigning null clears them all.
                if (value != null && subClass == value.GetType())
                {
                    instanceProperty.SetValue(null, value);
                }
                else
                {
                    instanceProperty.SetValue(null, null);
                }
            }

            _sensor = value;
        }
    }

    public async Task Disconnect()
    {
        // Windows uses the desktop view models; every other platform, Mac included, goes through
        // the Bluetooth service and the mobile view models.
        if (!PlatformChecker.IsWindows())
        {
            await BluetoothService.Instance.DisconnectBluetoothDevice(Bluetoothdevice);
            Bluetoothdevice = null;

            SensorsPageViewModel.Instance.DisconnectToDevices();
            MeasurePageViewModel.Instance.DisconnectToDevices();
            InterventionPageViewModel.Instance.DisconnectToDevices();
        }
        else
        {
            await SensorsPageViewModelDesktop.Instance.DisconnectToDevices();
            MeasuresPageViewModelDesktop.Instance.DisconnectToDevices();
        }

        // Assigning through the property also clears each subclass Instance; the list is reset to
        // empty rather than null.
        Sensor = null;
        ListOfAvailableSensorsForYourVallatraWebSession = new List<AvailableSensorsResponseJson>();
        VallatraStickModel.Instance = null;
        VallatraGmModel.Instance = null;
    }

    public async void Connect()
    {
        // Awaited first so the sensors page has connected before the other pages read the
        // connected components; being async void, callers cannot await it.
        await SensorsPageViewModel.Instance.ConnectToDevices();
        MeasurePageViewModel.Instance.ConnectToDevices();
        InterventionPageViewModel.Instance.SetConnectedComponents();
    }
}
