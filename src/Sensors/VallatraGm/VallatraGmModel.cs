/*
 * A lazily created, replaceable singleton that stores sensor readings pushed in through its
 * setters, and on each set forwards them to the measure services and refreshes the mobile or
 * desktop view models. Each setter reads the first MeasureSettings row to choose between the
 * OpenRadiation path and the default path, and values are collected only while GlobalSession
 * reports a started measure. DoseRate ignores the assigned value and derives the dose from the
 * stored countRate, so CountRate must be set before DoseRate for the dose to match the latest
 * reading. Name depends on CommunicationType.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Services;
using VeldeLia.Utils;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Sensors.Global;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Sensors.VallatraGm;

public class VallatraGmModel : SensorModel
{
    private static VallatraGmModel _instance;
    /// <summary>
    /// Created on first read with the parameterless constructor, which leaves SerialNumber and
    /// CommunicationType null; the setter lets a caller put a configured instance in its place.
    /// </summary>
    public static VallatraGmModel Instance
    {
        get
        {
            _instance ??= new VallatraGmModel();
            return _instance;
        }
        set => _instance = value;
    }
    /// <summary>
    /// Only an exact match with "usbport.png" gives "Fenbetor-Sensor"; null or any other
    /// communication type gives "Vallatra GM".
    /// </summary>
    public override string Name
        => CommunicationType != "usbport.png" ? "Vallatra GM" : "Fenbetor-Sensor";

    public VallatraGmModel(string serialnumber, string communicationtype)
    {
        SerialNumber = serialnumber;
        CommunicationType = communicationtype;
    }
    public VallatraGmModel() { }

    public override string Vid => "VID_03EB";
    public override string Pid => "PID_2404";

    private ushort batteryLevel;
    public override ushort BatteryLevel
    {
        get => batteryLevel;
        set
        {
            // value / 100 is integer division, so the remainder is dropped first: 40000 gives 400,
            // 227.27 × 400 / 100 = 909.08, minus 840.9 is 68.18, which the cast truncates to 68.
            // 40099 also gives 68.
            batteryLevel = (ushort)((227.27 * (value / 100)) / 100 - 840.9);

            // Android and iOS refresh the mobile sensors page; every other platform refreshes the
            // desktop one.
            if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                SensorsPageViewModel.Instance.UpdateBattery();
            else
                SensorsPageViewModelDesktop.Instance.UpdateBattery();
        }
    }
    private double countRate;
    public override double CountRate
    {
        get => countRate;
        set
        {
            countRate = value;
            // The stored countRate is what UpdateCounts pushes to the graph and what DoseRate
            // later reads, so it has to be assigned before this call.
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
            // Assumes the settings table has at least one row; only the first row is used.
            var measureSettings = new MeasureSettings().Select()[0];
            CollectCountRate(measureSettings);
        }
    }
    /// <summary>
    /// Refreshes the live view: the OpenRadiation real-time view only while a measure is running,
    /// and otherwise the standard view. Then countRate is added to the count-rate graph unless the
    /// measure type is OpenRadiation. The graph is chosen by IsWindows, not by the Android/iOS
    /// check used above, so a non-Windows desktop platform refreshes the desktop page but feeds the
    /// mobile graph.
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
                GraphsPageViewModelDesktop.Instance.AddDataToCountRateList(countRate);
        }
        else
        {
             if (measureSettings.MeasureType != MeasureType.OPENRADIATION_MEASURE)
                GraphsPageViewModel.Instance.AddDataToCountRateList(countRate);
        }
    }

    /// <summary>
    /// Passes _counts, the Count value, to the services' CollectCountRate, and does nothing when no
    /// measure is started.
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
    /// Both branches need a started measure, so a time set while stopped is only stored. The
    /// measure type picks which service collects it, and both branches then refresh the timer shown
    /// on the platform's measure page.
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
            // Below 30 the dose is linear: a countRate of 10 gives 5.4068 minus BackgroundNoise.
            // From 30 up it is quadratic: 40 gives -0.2 + 21.808 + 0.24 = 21.848, minus
            // BackgroundNoise.
            dose = countRate < 30 ? (0.54068 * (countRate)) - AppSettings.Select()[0].BackgroundNoise : (-0.2 + 0.5452 * (countRate)) + (0.00015) * Math.Pow(countRate, 2) - AppSettings.Select()[0].BackgroundNoise;

            if (PlatformChecker.IsWindows())
            {
                if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
                {
                    // For OpenRadiation, the earlier dose is replaced and no background noise is
                    // subtracted. The condition is true whenever IsCosmicOnAirMeasure is true,
                    // whatever the countRate. Otherwise a countRate of 1 gives (60 − 4) = 56, and
                    // (3.751e-8 × 3136 + 0.00965 × 56) × 0.85 ≈ 0.4594.
                    if((countRate >= 1.5 && MeasuresPageViewModelDesktop.Instance.IsCosmicOnAirMeasure) || (MeasuresPageViewModelDesktop.Instance.IsCosmicOnAirMeasure))
                        dose = 1.14 * countRate;
                    else
                        dose = ((0.00000003751 * Math.Pow((countRate * 60) - 4, 2)) + (0.00965 * ((countRate * 60) - 4))) * 0.85;
                }

                // The live view is refreshed on every set, started or not; only the OpenRadiation
                // real-time view waits for a started measure.
                if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
                    MeasuresPageViewModelDesktop.Instance.UpdateRealTimeDatasOpenRadiation();
                else
                    MeasuresPageViewModelDesktop.Instance.UpdateDatasUnity();
            }
            else
            {
                if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
                {
                    if ((countRate >= 1.5 && MeasurePageViewModel.Instance.IsCosmicOnAirMeasure) || MeasurePageViewModel.Instance.IsCosmicOnAirMeasure)
                        dose = 1.14 * countRate;
                    else
                        dose = ((0.00000003751 * Math.Pow((countRate * 60) - 4, 2)) + (0.00965 * ((countRate * 60) - 4))) * 0.85;
                }

                if (new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
                    MeasurePageViewModel.Instance.UpdateRealTimeDatasOpenRadiation();
                else
                    RealTimeDatasViewModel.Instance.UpdateDatasUnity();
            }

            // The dose is recorded by a service only during a started measure; otherwise it is
            // just kept in the dose field.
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
            // Temperature reaches a service only for a started OpenRadiation measure; in every
            // other case it is only stored.
            temperature = value;
            if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().Select()[0].MeasureType == MeasureType.OPENRADIATION_MEASURE)
                OpenRadiationMeasureService.Instance.CollectTemperature(value);
        }
    }
}
