/*
 * Holds the latest readings of a stick-type sensor and passes each one on as it arrives. A single
 * static instance is shared: it is created empty on first access and replaced by the USB and
 * Bluetooth deserializers once a sensor identifies itself. Every value setter stores its field,
 * then calls an update routine that refreshes mobile or desktop view models. While a measure is
 * started, the routine also hands the value to the OpenRadiation or the regular measure service,
 * chosen by the measure type in the first MeasureSettings row. Most routines re-read those
 * settings on every call.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Sensors.Global;
using VeldeLia.Utils;

namespace VeldeLia.Sensors.VallatraStick;

public class VallatraStickModel : SensorModel
{
    public string CalibrationDate { get; set; }
    public uint Type { get; set; }
    /// <summary>
    /// On first access with nothing set, the getter builds an empty instance through the private
    /// constructor. The setter lets deserializers swap in a model that carries a serial number and
    /// communication type.
    /// </summary>
    public static VallatraStickModel Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new VallatraStickModel();
            }
            return _instance;
        }
        set => _instance = value;
    }

    public VallatraStickModel(string serialnumber, string communicationtype)
    {
        SerialNumber = serialnumber;
        CommunicationType = communicationtype;
    }

    private VallatraStickModel()
    {
    }

    //Properties
    public override string Name => CommunicationType == "usbport.png" ?  "Fenbetor-Sensor" : "VallatraStick";
    public override string Vid => "VID_03EB";
    public override string Pid => "PID_2404";

    //Sensor Values


    /// <summary>
    /// Battery Property of Model Class
    /// </summary>
    public override ushort BatteryLevel
    {
        get => _batteryLevel;
        set
        {
            _batteryLevel = value;
            UpdateBattery();
        }
    }
    /// <summary>
    /// Counts Per Second Property of Model Class
    /// </summary>
    public override double CountRate
    {
        get => _countRate;
        set
        {
            _countRate = value;
            // The count view and graph refresh is driven from here, using the rate just stored.
            UpdateCounts();
        }
    }
    /// <summary>
    /// Counts Property of Model Class
    /// </summary>
    public override double Count
    {
        get => _counts;
        set
        {
            _counts = value;            
            // Setting Count refreshes no view; it only hands the value to a started measure.
            MeasureSettings measureSettings = new MeasureSettings().Select()[0];
            CollectCountRate(measureSettings);
        }
    }
    /// <summary>
    /// Time Property of Model Class
    /// </summary>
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
    /// Dose Rate Property of Model Class
    /// </summary>
    public override double DoseRate
    {
        get => _doserate;
        set
        {
            _doserate = value;
            // UpdateDoseRate can overwrite the stored value: for OpenRadiation cosmic measures it
            // recomputes the dose rate from the last count.
            UpdateDoseRate();
        }
    }
    /// <summary>
    /// Temperature Property of Model Class
    /// </summary>
    public override double Temperature
    {
        get => _temperature;
        set
        {
            _temperature = value;
            UpdateTemperature();
        }
    }

    //Private Attributes
    private static VallatraStickModel _instance;

    private ushort _batteryLevel;
    private double _countRate;
    private double _counts;
    private double _time;
    private double _doserate;
    private double _temperature;

    /// <summary>
    /// Android and iOS refresh the mobile sensors page; every other platform refreshes the desktop
    /// page.
    /// </summary>
    private void UpdateBattery()
    {
        //Update battery BatteryControl
        if(PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
        {
            SensorsPageViewModel.Instance.UpdateBattery(); 
        }
        else
        {
            SensorsPageViewModelDesktop.Instance.UpdateBattery();
        }           
    }

    private void UpdateCounts()
    {       
        MeasureSettings measureSettings = new MeasureSettings().Select()[0];
        // During a started OpenRadiation measure, both the mobile and desktop pages get real-time
        // OpenRadiation data. In every other case, both refresh their unit data, whatever the
        // platform.
        if(measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted == true)
        {
            MeasurePageViewModel.Instance.UpdateRealTimeDatasOpenRadiation();
            MeasuresPageViewModelDesktop.Instance.UpdateRealTimeDatasOpenRadiation();
        }
        else
        {
            RealTimeDatasViewModel.Instance.UpdateDatasUnity();
            MeasuresPageViewModelDesktop.Instance.UpdateDatasUnity();
        }
        // The count rate is added to a graph only outside OpenRadiation measures, even when no
        // measure is started. It goes to the desktop graph on Windows and the mobile graph
        // elsewhere.
        if (PlatformChecker.IsWindows())
        {
            if (measureSettings.MeasureType != MeasureType.OPENRADIATION_MEASURE)
            {
                GraphsPageViewModelDesktop.Instance.AddDataToCountRateList(_countRate);
            }
        }
        else
        {
            if (measureSettings.MeasureType != MeasureType.OPENRADIATION_MEASURE)
            {
                GraphsPageViewModel.Instance.AddDataToCountRateList(_countRate);
            }
        }
    }

    /// <summary>
    /// The last stored count reaches the OpenRadiation or regular service only while a measure is
    /// started.
    /// </summary>
    private void CollectCountRate(MeasureSettings measureSettings)
    {
        if (GlobalSession.Instance.IsMeasureStarted)
        {
            if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE)
            {
                Services.OpenRadiationMeasureService.Instance.CollectCountRate(_counts);
            }
            else
            {
                Services.MeasureService.Instance.CollectCountRate(_counts);
            }
        }
    }


    /// <summary>
    /// The dose rate is recomputed first, so every view, graph and service below receives the final
    /// value.
    /// </summary>
    private void UpdateDoseRate()
    {
        MeasureSettings measureSettings = new MeasureSettings().Select()[0];
        CalculateDoseRate(measureSettings);

        if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted == true)
        {
            UpdateRealTimeDataForOpenRadiation();
        }
        // Personal dosimetry worker mode sends the refresh to the intervention page instead of the
        // real-time unit views.
        if (AppSettings.Select()[0].IsActivateModePersonalDosimetryWorker)
        {
            InterventionPageViewModel.Instance.UpdateDatasUnity();
        }
        else
        {
            UpdateUnityDatas();
        }
        if (PlatformChecker.IsWindows())
        {
            AddDataToDoseRateListIfNotOpenRadiation(measureSettings);
        }
        else
        {
            AddDataToDoseRateListIfNotOpenRadiation(measureSettings);
        }
        CollectDoseRate(measureSettings);
    }

    /// <summary>
    /// Only OpenRadiation measures flagged as cosmic on-air on either measure page are recomputed,
    /// using the last count and whether or not a measure is started. Otherwise the deserializer's
    /// value stays.
    /// </summary>
    private void CalculateDoseRate(MeasureSettings measureSettings)
    {
        if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE)
        {
            if (MeasurePageViewModel.Instance.IsCosmicOnAirMeasure || MeasuresPageViewModelDesktop.Instance.IsCosmicOnAirMeasure)
            {
                // lm = 3.751E-08x² + 0.00965x //outside Cosmic Radiation 
                if (_counts <= 1.5)
                {
                    // The curve uses counts per minute less 4, scaled by 0.85: a count of 1.0
                    // gives x = 56 and (3.751E-08 × 3136 + 0.00965 × 56) × 0.85 ≈ 0.459. Above
                    // 1.5, the rate is 1.14 × counts, so 2.0 gives 2.28.
                    _doserate = (3.751E-08 * (Math.Pow((_counts * 60 - 4), 2)) + 0.00965 * (_counts * 60 - 4)) * 0.85;
                }
                else
                {
                    _doserate = 1.14 * _counts;
                }
            }
        }
    }



    private void UpdateRealTimeDataForOpenRadiation()
    {
        MeasurePageViewModel.Instance.UpdateRealTimeDatasOpenRadiation();
        MeasuresPageViewModelDesktop.Instance.UpdateRealTimeDatasOpenRadiation();
    }

    private void UpdateUnityDatas()
    {
        RealTimeDatasViewModel.Instance.UpdateDatasUnity();
        MeasuresPageViewModelDesktop.Instance.UpdateDatasUnity();
    }

    private void AddDataToDoseRateListIfNotOpenRadiation(MeasureSettings measureSettings)
    {
        if (measureSettings.MeasureType != MeasureType.OPENRADIATION_MEASURE)
        {
            if (PlatformChecker.IsWindows())
            {
                GraphsPageViewModelDesktop.Instance.AddDataToDoseRateList(_doserate);
            }
            else
            {
                GraphsPageViewModel.Instance.AddDataToDoseRateList(_doserate);
            }
        }
    }

    /// <summary>
    /// The dose rate reaches a service only while a measure is started.
    /// </summary>
    private void CollectDoseRate(MeasureSettings measureSettings)
    {
        if (GlobalSession.Instance.IsMeasureStarted)
        {
            if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE)
            {
                Services.OpenRadiationMeasureService.Instance.CollectDoseRate(_doserate);
            }
            else
            {
                Services.MeasureService.Instance.CollectDoseRate(_doserate);
            }
        }
    }

    /// <summary>
    /// Temperature goes only to the OpenRadiation service during a started measure; otherwise it is
    /// only stored.
    /// </summary>
    private void UpdateTemperature()
    {
        if (GlobalSession.Instance.IsMeasureStarted)
        {
            MeasureSettings measureSettings = new MeasureSettings().Select()[0];
            if (measureSettings.MeasureType == MeasureType.OPENRADIATION_MEASURE)
            {
                Services.OpenRadiationMeasureService.Instance.CollectTemperature(_temperature);
            }
        }
    }

    private void UpdateTimer()
    {
        // A started measure sends the time to the regular or OpenRadiation service according to
        // its type. It then refreshes the timer on the desktop page on Windows or the mobile page
        // elsewhere. With no measure started, nothing happens.
        if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().Select()[0].MeasureType != MeasureType.OPENRADIATION_MEASURE)
        {
            Services.MeasureService.Instance.CollectTime(_time);
            if (PlatformChecker.IsWindows())
            {
                MeasuresPageViewModelDesktop.Instance.UpdateTimerValue();
            }
            else
            {
                MeasurePageViewModel.Instance.UpdateTimerValue();
            }
        }
        else if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
        {
            Services.OpenRadiationMeasureService.Instance.CollectTime(_time);
            if (PlatformChecker.IsWindows())
            {
                MeasuresPageViewModelDesktop.Instance.UpdateTimerValue();
            }
            else
            {
                MeasurePageViewModel.Instance.UpdateTimerValue();
            }
        }
    }
}
