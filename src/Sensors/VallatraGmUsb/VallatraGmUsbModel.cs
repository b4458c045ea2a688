/*
 * A singleton model for the USB-connected sensor, fixed at serial number "USB" and communication
 * type "usbport.png". It follows the same flow as VallatraGmModel: each setter reads the first
 * MeasureSettings row to pick the OpenRadiation or the default path and collects values only while
 * a measure is started. It reports no battery level. Its DoseRate setter always goes through the
 * desktop view models and the desktop dose graph whatever the platform, while its cosmic check
 * reads both the mobile and the desktop measure page.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Services;
using VeldeLia.Utils;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Sensors.Global;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Sensors.VallatraGmUsb;

public class VallatraGmUsbModel : SensorModel
{
    public VallatraGmUsbModel()
    {
        // These values set CommunicationType to the one that VallatraGmModel.Name treats as USB,
        // but this class overrides Name with its own fixed string.
        SerialNumber = "USB";
        CommunicationType = "usbport.png";
    }
    public override string Name => "Vallatra GM Usb";

    private static VallatraGmUsbModel _instance;
    public static VallatraGmUsbModel Instance
    {
        get
        {
            _instance ??= new VallatraGmUsbModel();
            return _instance;
        }
        set => _instance = value;
    }

    public override string Vid => "VID_03EB";
    public override string Pid => "PID_2404";

    private ushort batteryLevel;
    public override ushort BatteryLevel
    {
        // The getter always returns 0 and the setter discards the value, so no battery refresh is
        // ever triggered.
        get => 0;
        set
        {
        }
    }
    /// <summary>
    /// counts holds the last CountRate value, while _counts below holds Count; DoseRate and the
    /// count-rate graph read counts.
    /// </summary>
    private double counts;
    public override double CountRate
    {
        get => counts;
        set
        {
            counts = value;
            UpdateCounts();
        }
    }
    private double _counts;

    public override double Count
    {
        get => _counts;
        set
        {
            _counts = value;
            var measureSettings = new MeasureSettings().Select()[0];
            // The first settings row is read so that CollectCountRate can choose the service; at
            // least one row must exist.
            CollectCountRate(measureSettings);
        }
    }
    /// <summary>
    /// The live view refresh is chosen by the Android/iOS check, but the graph is chosen by
    /// IsWindows, and no point is added to the count-rate graph for OpenRadiation measures.
    /// </summary>
    void UpdateCounts()
    {
        var measureSettings = new MeasureSettings().Select()[0];

        if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
        {
            if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                MeasurePageViewModel.Instance.UpdateRealTimeDatasOpenRadiation();
            else
                MeasuresPageViewModelDesktop.Instance.UpdateRealTimeDatasOpenRadiation();
        }
        else
        {
            if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                RealTimeDatasViewModel.Instance.UpdateDatasUnity();
            else
                MeasuresPageViewModelDesktop.Instance.UpdateDatasUnity();
        }

        if (PlatformChecker.IsWindows())
        {
            if (measureSettings.MeasureType != MeasureType.OPENRADIATION_MEASURE)
                GraphsPageViewModelDesktop.Instance.AddDataToCountRateList(counts);
        }
        else
        {
             if (measureSettings.MeasureType != MeasureType.OPENRADIATION_MEASURE)
                GraphsPageViewModel.Instance.AddDataToCountRateList(counts);
        }
    }

    /// <summary>
    /// The value passed to the services' CollectCountRate is _counts (from Count), not counts, and
    /// nothing is sent while no measure is started.
    /// </summary>
    void CollectCountRate(MeasureSettings measureSettings)
    {
        if (GlobalSession.Instance.IsMeasureStarted)
        {
            if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE)
                OpenRadiationMeasureService.Instance.CollectCountRate(_counts);
            else
                MeasureService.Instance.CollectCountRate(_counts);
        }
    }
    private double _time;

    public override double Time
    {
        get => _time;
        set
        {
            _time = value;
            UpdateTimer();
        }
    }
    /// <summary>
    /// When the measure is stopped, neither branch runs and the time is only stored.
    /// </summary>
    void UpdateTimer()
    {
        if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().Select()[0].MeasureType != MeasureType.OPENRADIATION_MEASURE)
        {
            MeasureService.Instance.CollectTime(_time);

            if (PlatformChecker.IsWindows())
                MeasuresPageViewModelDesktop.Instance.UpdateTimerValue();
            else
                MeasurePageViewModel.Instance.UpdateTimerValue();
        }
        else if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
        {
            OpenRadiationMeasureService.Instance.CollectTime(_time);

            if (PlatformChecker.IsWindows())
                MeasuresPageViewModelDesktop.Instance.UpdateTimerValue();
            else
                MeasurePageViewModel.Instance.UpdateTimerValue();
        }
    }
    private double dose;
    public override double DoseRate
    {
        get => dose;
        set
        {
            // A counts of 10 gives 5.4068 minus BackgroundNoise. At 30 and above the quadratic
            // branch applies: 40 gives 21.848 minus BackgroundNoise.
            dose = counts < 30 ? (0.54068 * (counts)) - AppSettings.Select()[0].BackgroundNoise : (-0.2 + 0.5452 * (counts)) + (0.00015) * Math.Pow(counts, 2) - AppSettings.Select()[0].BackgroundNoise;

            if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
            {
                // True whenever the desktop page's IsCosmicOnAirMeasure is set, or the mobile
                // page's flag is set and counts is at least 1.5. With counts of 1.0, the mobile
                // flag true and the desktop flag false, the polynomial branch applies.
                if ((counts >= 1.5 && MeasurePageViewModel.Instance.IsCosmicOnAirMeasure) || (MeasuresPageViewModelDesktop.Instance.IsCosmicOnAirMeasure))
                    dose = 1.14 * counts;
                else
                    dose = ((0.00000003751 * Math.Pow((counts*60) - 4, 2)) + (0.00965 * ((counts*60) - 4))) * 0.85;
            }

            // Only desktop view models are refreshed here, on every platform.
            if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
                MeasuresPageViewModelDesktop.Instance.UpdateRealTimeDatasOpenRadiation();
            else
                MeasuresPageViewModelDesktop.Instance.UpdateDatasUnity();

            // Every dose goes onto the desktop dose graph, whether or not a measure is started.
            GraphsPageViewModelDesktop.Instance.AddDataToDoseRateList(dose);

            if (GlobalSession.Instance.IsMeasureStarted)
            {
                if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
                    OpenRadiationMeasureService.Instance.CollectDoseRate(dose);
                else
                    MeasureService.Instance.CollectDoseRate(dose);
            }
        }
    }
    private double temperature;
    public override double Temperature
    {
        get => temperature;
        set
        {
            // The value is collected only for a started OpenRadiation measure.
            temperature = value;
            if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
                OpenRadiationMeasureService.Instance.CollectTemperature(value);
        }
    }
}
