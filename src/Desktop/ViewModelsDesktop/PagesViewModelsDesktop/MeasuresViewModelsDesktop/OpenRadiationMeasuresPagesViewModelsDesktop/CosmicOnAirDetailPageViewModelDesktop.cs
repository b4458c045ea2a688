/*
 * Shows the details of a serial measure and its flight, and sends it to OpenRadiation. The
 * constructor loads the child measures stored under the serial measure's Index. It then appends a
 * closing point with zero dose rate at the end time of the last child, for the graph, and derives
 * the duration texts, monthly dose and area title. Because of that appended point, the count, the
 * minimal-duration scan and the send all leave out the last list element. Most other values are
 * read from the serial measure on every access.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

public class CosmicOnAirDetailPageViewModelDesktop : BaseViewModel
{
    private readonly OpenRadiationSerialMeasure _measureActual;
    
    public CosmicOnAirDetailPageViewModelDesktop(OpenRadiationSerialMeasure measure)
    {
        _measureActual = measure;
        
        // AddMeasureToGraph must run before SetDatas, which expects the extra last element.
        ListOfMeasures =
            new ObservableCollection<OpenRadiationMeasure>(new OpenRadiationMeasure().SelectBySerialMeasureId(
                _measureActual.Index));
        AddMeasureToGraph();
        SetDatas();
    }
    
    #region HEADER

    public string MeasureTitle => _measureActual.Title;
    public string FlyNumber => _measureActual.FlightNumber;
    public string Comment => _measureActual.Comment;
    /// <summary>
    /// Splits the semicolon-separated tags, so "sea;cloud" gives two tags. Returns null rather than
    /// an empty list when no tags are stored.
    /// </summary>
    public List<string>? TagList
    {
        get
        {
            return string.IsNullOrEmpty(_measureActual.ListOfTags) ? null : 
                _measureActual.ListOfTags.Split(";").ToList();
        }
    }
   
    /// <summary>
    /// Adds a point at the last child's altitude with zero dose rate, timed at that child's start
    /// plus its duration. For example, a child starting at 10:00:00 with Duration 60 gives a point
    /// at 10:01:00. Last() throws if no children were loaded.
    /// </summary>
    private void AddMeasureToGraph()
    {
        OpenRadiationMeasure openradiationMeasureLast = new OpenRadiationMeasure
        {
            Altitude = ListOfMeasures.Last().Altitude,
            AverageDoseRate = 0,
            StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration),
        };
        ListOfMeasures.Add(openradiationMeasureLast);
    }
    #endregion
    
    #region DATAS

    private void SetDatas()
    {
        TimeSpan time = TimeSpan.FromSeconds(_measureActual.Duration);
        MeasureDuration = $"{time.Hours:D2}h:{time.Minutes:D2}m:{time.Seconds:D2}s";
        
        // Starts from the first real child and scans every element except the appended point. For
        // example, durations 60, 30 and 45 give 00h:00m:30s.
        int minimalDuration = ListOfMeasures[0].Duration;
        foreach (OpenRadiationMeasure measure in ListOfMeasures.Take(ListOfMeasures.Count - 1))
        {
            if (measure.Duration < minimalDuration)
            {
                minimalDuration = measure.Duration;
            }
        }
        TimeSpan minimalTime = TimeSpan.FromSeconds(minimalDuration);
        MinimalMeasureDuration = $"{minimalTime.Hours:D2}h:{minimalTime.Minutes:D2}m:{minimalTime.Seconds:D2}s";
        
        SetMonthlyDose();
        // MeasureColor is set before SetMeasureAreaTitle because that method compares it.
        MeasureColor = _measureActual.ColorCumulativeDose;
        SetMeasureAreaTitle();
    }

    public ObservableCollection<OpenRadiationMeasure> ListOfMeasures {get; set; } 
    
    public string MeasureSensor => _measureActual.SensorName;
    
    public bool IsVisibleBadgeCosmicOnAir => _measureActual.IsCosmicOnAirMeasure;
    
    public bool IsVisibleBadgeOpenRadiation => !_measureActual.IsCosmicOnAirMeasure;
    
    public string MeasureStartDate => _measureActual.StartDate.ToString("dd MMMM ");

    public string MeasureStartHour => _measureActual.StartDate.ToString($"HH:mm:ss");

    public string MeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Subtracts the appended graph point, so only stored child measures are counted.
    /// </summary>
    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    public string MinimalMeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// Returns the ground text for plain OpenRadiation measures and the plane text for
    /// cosmic-on-air ones.
    /// </summary>
    public string MeasureEnvironment
    {
        get
        {
            if (!_measureActual.IsCosmicOnAirMeasure)
            {
                return AppRes.OpenRadiationMeasureDetailPage_Info_Ground;
            }
            return AppRes.OpenRadiationMeasureDetailPage_Info_Plane;
        }
    }

    /// <summary>
    /// Recomputed on every read. Item1 is the scaled value text and Item2 its unit.
    /// </summary>
    public string MeasureCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item1;
    public string UnityCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item2;
    public string MeasureDoseRate  => _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;
    public string UnityDoseRate  => _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;
    public string MeasureCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;
    public string UnityCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;
    
    /// <summary>
    /// Converts AverageDoseRate to a monthly dose and splits it into value and unit text. It also
    /// notifies the computed visibility flag, which has no setter.
    /// </summary>
    public void SetMonthlyDose()
    {
        double doseInMonth = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = doseInMonth.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDoseInMonth = doseInMonth.SetCumulativeDoseUnity().Item2;
        
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }
    
    /// <summary>
    /// The monthly estimate is shown only when CumulativeDose is at most 100000 in its stored unit.
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth
    {
        get => _measureActual.CumulativeDose <= 100000;
    }

    public string MeasureCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string UnityCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public double ProgressBarValue  => _measureActual.DoseBarProgress;
    
    #endregion
    #region Measure color
    
    public string MeasureColor
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    
    public string MeasureAreaTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Maps the color to an area title the same way as the summary page. An unmatched color leaves
    /// the title unset.
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            MeasureAreaTitle =  AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea; 
        }
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
        {
            MeasureAreaTitle =  AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        }
        else if (MeasureColor ==  CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        }
        else if (MeasureColor ==  CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
    }
    #endregion
    #region SEND

    /// <summary>
    /// These two are complementary and computed, so a successful send must raise both.
    /// </summary>
    public bool IsVisibleButtonSend => !_measureActual.IsSend;
    public bool IsVisibleBadgeSend => _measureActual.IsSend;

    /// <summary>
    /// Sends the serial measure and its child measures, without the appended point, using the first
    /// stored account's credentials. IsSend is persisted only on success, but the measures list
    /// reloads either way.
    /// </summary>
    public async Task SendMeasureToOpenRadiation()
    {
        var openradiationAccount = new OpenRadiationAccount().SelectFirst();
        if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(openradiationAccount.Username, openradiationAccount.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
        { 
            _measureActual.IsSend = true;
            _measureActual.Update();

            OnPropertyChanged(nameof(IsVisibleBadgeSend));
            OnPropertyChanged(nameof(IsVisibleButtonSend));
        }

        MeasuresPageViewModelDesktop.Instance.GetMeasures(0);
    }
    #endregion

    #region FLIGHT

    public string DepartureAirport => _measureActual.DepartureAirport;
  
    public string ArrivalAirport => _measureActual.ArrivalAirport;
    

    /// <summary>
    /// These two frames are complementary, and both read ThunderstormDuringFlight.
    /// </summary>
    public bool IsVisibleNoThunderstormFrame => !_measureActual.ThunderstormDuringFlight;
    
    public bool IsVisibleThunderstormFrame => _measureActual.ThunderstormDuringFlight;
    
    #endregion
}
