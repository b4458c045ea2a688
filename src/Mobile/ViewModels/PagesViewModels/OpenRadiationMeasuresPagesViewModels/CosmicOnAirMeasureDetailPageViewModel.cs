using System.Collections.ObjectModel;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;

using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesViewModels;

/// <summary>
/// Detail view of a saved serial measure. ListOfMeasures holds the stored raw measures plus one
/// trailing padding entry, so every consumer uses Count - 1 to leave that entry out.
/// </summary>
public class CosmicOnAirMeasureDetailPageViewModel : BaseViewModel
{
    #region Properties
        
    private readonly OpenRadiationSerialMeasure _measureActual;

    /// <summary>
    /// This property give the list of all measures in the serial measure
    /// </summary>
    public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get; set; }

    public string MeasureTitle => _measureActual.Title;

    public string FlyNumber => _measureActual.FlightNumber;

    public string Comment => _measureActual.Comment;

    public List<string> TagList
    {
        get
        {
            // Tags are stored joined with ';' (see CompleteMeasure in
            // OpenRadiationSummaryPageViewModel). Null or empty storage gives null, not an empty
            // list.
            if (string.IsNullOrEmpty(_measureActual.ListOfTags))
                return null;

            return _measureActual.ListOfTags.Split(";").ToList();
        }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// The serial measure must have at least one raw measure stored under its Index. On an empty
    /// list, Last() in AddMeasureToGraph throws.
    /// </summary>
    public CosmicOnAirMeasureDetailPageViewModel(OpenRadiationSerialMeasure measure)
    {
        //Set properties
        _measureActual = measure; 

        //Set the length of last serial to fit on graph
        ListOfMeasures = new ObservableCollection<OpenRadiationMeasure>(new OpenRadiationMeasure().SelectBySerialMeasureId(_measureActual.Index));
        // Must run before SetDatas, which skips the last entry on the assumption that it is this
        // padding measure.
        AddMeasureToGraph();

        //Set all the datas of measures
        SetDatas();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Appends a zero dose rate point at the end time of the last measure, so the graph's time axis
    /// reaches the end of the final measure. For example, a last measure starting at 10:00:00 with
    /// Duration 60 adds a point at 10:01:00 with the same altitude.
    /// </summary>
    private void AddMeasureToGraph()
    {
        //Create an additional measure with an empty dose rate to set the time duration won't be cut by serial measure adding
        OpenRadiationMeasure addedMeasure = new OpenRadiationMeasure
        {
            Altitude = ListOfMeasures.Last().Altitude,
            AverageDoseRate = 0,
            StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration)
        };

        //Add measure to open radiation list
        ListOfMeasures.Add(addedMeasure);
    }

    /// <summary>
    /// Transmit all datas about the saved measure
    /// </summary>
    private void SetDatas()
    {
        var time = TimeSpan.FromSeconds(_measureActual.Duration);

        // Only the Hours, Minutes and Seconds components are printed, each as two digits. For
        // example, 3725 s gives "01h:02m:05s".
        MeasureDuration = $"{time.Hours:D2}h:{time.Minutes:D2}m:{time.Seconds:D2}s";

        // Seeded from the first real measure. The loop stops before the padding entry so it never
        // counts as the shortest. Durations 60, 30, 45 give "00h:00m:30s".
        int minimalTime = ListOfMeasures[0].Duration;
        foreach(var measure in ListOfMeasures.Take(ListOfMeasures.Count - 1))
        {
            if (measure.Duration < minimalTime) minimalTime = measure.Duration;
        }
        var minTime = TimeSpan.FromSeconds(minimalTime);
        MinimalMeasureDuration = $"{minTime.Hours:D2}h:{minTime.Minutes:D2}m:{minTime.Seconds:D2}s";

        // Also refreshes the visibility of the monthly dose frame.
        SetMonthlyDose();

        // Must be set before SetMeasureAreaTitle, which derives the title from MeasureColor.
        MeasureColor = _measureActual.ColorCumulativeDose;
        SetMeasureAreaTitle();
    }

    /// <summary>
    /// Transmit the sensor name (VallatraStick, VallatraMini for the instance)
    /// </summary>
    public string MeasureSensor => _measureActual.SensorName;

    /// <summary>
    /// Define the visibility of badge about CosmicOnAir measure
    /// </summary>
    public bool IsVisibleBadgeCosmicOnAir => _measureActual.IsCosmicOnAirMeasure;

    /// <summary>
    /// Define the visibility of badge about OpenRadiation measure
    /// </summary>
    public bool IsVisibleBadgeOpenRadiation => !_measureActual.IsCosmicOnAirMeasure;

    /// <summary>
    /// This value gives the date when the measure was realized
    /// </summary>
    public string MeasureStartDate => _measureActual.StartDate.ToString("dd MMMM ");

    /// <summary>
    /// This value gives the TIME when the measure was realized (hh:mm:ss)
    /// </summary>
    public string MeasureStartHour => _measureActual.StartDate.ToString("HH:mm:ss");

    /// <summary>
    /// This value gives the duration of the measure
    /// </summary>
    public string MeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureDuration));
    }

    /// <summary>
    /// This value returns number of Open Radiation measure in Serial
    /// </summary>
    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    /// <summary>
    /// This value gives the minimal duration of the mesured done in OpenRadiation
    /// </summary>
    public string MinimalMeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MinimalMeasureDuration));
    }

    public string MeasureEnvironment
    {
        get
        {
            if(!_measureActual.IsCosmicOnAirMeasure) return AppRes.OpenRadiationMeasureDetailPage_Info_Ground;
            else return AppRes.OpenRadiationMeasureDetailPage_Info_Plane;
        }
    }

    /// <summary>
    /// This value gives the average count rate of the measure
    /// </summary>
    public string MeasureCountRate => _measureActual.AverageCountRate.SetCountRateUnity().countRate;

    /// <summary>
    /// This value gives the unity of the count rate
    /// </summary>
    public string UnityCountRate => _measureActual.AverageCountRate.SetCountRateUnity().unity;

    /// <summary>
    /// This value gives the average dose rate of the measure
    /// </summary>
    public string MeasureDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().doseRate;

    /// <summary>
    /// This value gives the unity of the dose rate
    /// </summary>
    public string UnityDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().unity;
    
    /// <summary>
    /// This value gives the cumulative dose of the measure
    /// </summary>
    public string MeasureCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().cumulativeDose;

    /// <summary>
    /// This value gives the unity of the cumulative dose
    /// </summary>
    public string UnityCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().cumulativeDoseUnity;

    /// <summary>
    /// This method determine and set the monthly dose in sievert (SV)
    /// </summary>
    public void SetMonthlyDose()
    {
        // The monthly figure comes from the average dose rate, not from the cumulative dose.
        var valueMonthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = valueMonthlyDose.SetCumulativeDoseUnity().cumulativeDose;
        UnityCumulativeDoseInMonth = valueMonthlyDose.SetCumulativeDoseUnity().cumulativeDoseUnity;
        // Visibility depends on CumulativeDose rather than on the monthly value, but is refreshed
        // here together with it.
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// This value gives the visiblity of the monthly cumulative dose frame (corresponding to 100,000 µSV) 
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth => (_measureActual.CumulativeDose <= 100000);

    /// <summary>
    /// This value gives the monthly cumulative dose
    /// </summary>
    public string MeasureCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// This value gives the unity of the monthly dose
    /// </summary>
    public string UnityCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(UnityCumulativeDoseInMonth));
    }

    /// <summary>
    /// This value gives cumulative dose value to fit in progressBar (value between 0 and 1)
    /// </summary>
    public double ProgressBarValue => _measureActual.DoseBarProgress;

    /// <summary>
    /// This value gives the color depending on cumulative dose value
    /// </summary>
    public string MeasureColor
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureColor));
    }

    /// <summary>
    /// This value gives the title of areas of regulation where the measure has been done
    /// </summary>
    public string MeasureAreaTitle
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureAreaTitle));
    }
    
    /// <summary>
    /// This method gives the area of regulation wher the measure has been done
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        // Only the listed colors set a title. Any other color leaves MeasureAreaTitle unchanged.
        if(MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
        }
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
        }
        else if(MeasureColor == CumulativeDoseColor.GREEN_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
        }   
        else if(MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
    }

    /// <summary>
    /// This value is the visibility of Send button depending if measure has been send or not
    /// </summary>
    public bool IsVisibleButtonSend => !_measureActual.IsSend;

    /// <summary>
    /// This value is the visibility of the Send badge depending if measure has been send or not
    /// </summary>
    public bool IsVisibleBadgeSend => _measureActual.IsSend;

    /// <summary>
    /// Sending all measures of the serial measure to OR
    /// </summary>
    public async Task SendMeasureToOpenRadiation()
    {
        // Credentials come from the first stored account.
        OpenRadiationAccount openradiationAccount = new OpenRadiationAccount().SelectFirst();
        // The padding entry is left out, so only real measures are sent.
        if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(openradiationAccount.Username, openradiationAccount.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
        {              
            // The sent flag is set and persisted only when the service reports success. On failure
            // the button stays visible.
            _measureActual.IsSend = true;
            _measureActual.Update();

            // Both are raised so the badge and the button swap together.
            OnPropertyChanged(nameof(IsVisibleBadgeSend));
            OnPropertyChanged(nameof(IsVisibleButtonSend));
        }

        // Replace measures in measure Page
        MeasurePageViewModel.Instance.GetMeasures();
    }

    /// <summary>
    /// This value gives the departure airport of the flight where the measure has be done
    /// </summary>
    public string DepartureAirport => _measureActual.DepartureAirport;

    /// <summary>
    /// This value gives the arrival airport of the flight where the measure has be done
    /// </summary>
    public string ArrivalAirport => _measureActual.ArrivalAirport;

    /// <summary>
    /// This value is the visibility of frame "no thunderstorm during flight" 
    /// </summary>
    public bool IsVisibleNoThunderstormFrame => !_measureActual.ThunderstormDuringFlight;

    /// <summary>
    /// This value is the visibility of frame "Thunderstorm during flight" 
    /// </summary>
    public bool IsVisibleThunderstormFrame => _measureActual.ThunderstormDuringFlight;

    #endregion
}
