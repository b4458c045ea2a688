/*
 * Shows one stored serial measure (a flight or ground series) on a detail page, and can send it to
 * OpenRadiation. The constructor loads the individual measures that belong to the series. It then
 * appends one synthetic closing point so the graph ends at zero dose rate. Last, it fills the
 * derived display strings. Every count, minimum and upload later leaves out that trailing
 * synthetic point with Take(Count - 1) or Count - 1. Most read-only properties pass fields of the
 * series straight through. The properties that are computed once are stored through
 * GetValue/SetValue so the view gets change notifications.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Utils.Units;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels;

public class CosmicOnAirMeasureDetailPageViewModel : BaseViewModel
{
    /// <summary>
    /// The series record being displayed. The send flow changes its IsSend flag and persists it.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;

    /// <summary>
    /// The order matters: AddMeasureToGraph reads the last loaded measure, and SetDatas relies on
    /// the appended point being last. The series must have at least one stored measure, otherwise
    /// Last() throws InvalidOperationException.
    /// </summary>
    public CosmicOnAirMeasureDetailPageViewModel(OpenRadiationSerialMeasure measure)
    {
        _measureActual = measure;
        ListOfMeasures = new ObservableCollection<OpenRadiationMeasure>(new OpenRadiationMeasure().SelectBySerialMeasureId(_measureActual.Index));
        AddMeasureToGraph();
        SetDatas();
    }

    #region Listing datas

    public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get; set; }
    
    public string MeasureTitle => _measureActual.Title;

    public string FlyNumber => _measureActual.FlightNumber;

    public string Comment => _measureActual.Comment;
    
    /// <summary>
    /// Tags are stored as one ';'-separated string. "a;b" becomes ["a", "b"], and a null or empty
    /// string gives null instead of an empty list.
    /// </summary>
    public List<string>? TagList
    {
        get
        {
            if (string.IsNullOrEmpty(_measureActual.ListOfTags))
                return null;
            return _measureActual.ListOfTags.Split(";").ToList();
        }
    }

    /// <summary>
    /// Adds a point with AverageDoseRate 0 at the end time of the last real measure, so the plotted
    /// curve drops to zero there. Example: a last measure starting at 10:00:00 with Duration 120
    /// adds a point at 10:02:00 with the same altitude.
    /// </summary>
    private void AddMeasureToGraph()
    {
        var newMeasure = new OpenRadiationMeasure
        {
            Altitude = ListOfMeasures.Last().Altitude,
            AverageDoseRate = 0,
            StartDate = ListOfMeasures.Last().StartDate + System.TimeSpan.FromSeconds((ListOfMeasures.Last().Duration))
        };
        ListOfMeasures.Add(newMeasure);
    }

    #endregion

    /// <summary>
    /// Must run after AddMeasureToGraph, because the minimum search skips the final element on the
    /// assumption that it is the synthetic point.
    /// </summary>
    private void SetDatas()
    {
        // Duration is in seconds and is shown as hours, minutes and seconds. Example: 3725 gives
        // "01h:02m:05s".
        var tempTimeSpan = System.TimeSpan.FromSeconds(_measureActual.Duration);
        MeasureDuration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
          tempTimeSpan.Hours, tempTimeSpan.Minutes, tempTimeSpan.Seconds);

        // Seeded from the first real measure, then lowered while scanning every real measure.
        // Example: durations 60, 45 and 90 give 45, shown as "00h:00m:45s".
        int minimalDuration = ListOfMeasures[0].Duration;

        foreach (var measure in ListOfMeasures.Take(ListOfMeasures.Count - 1))
        {
            if (measure.Duration < minimalDuration)
                minimalDuration = measure.Duration;
        }

        var tempMinimalTimeSpan = System.TimeSpan.FromSeconds(minimalDuration);
        MinimalMeasureDuration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
            tempMinimalTimeSpan.Hours, tempMinimalTimeSpan.Minutes, tempMinimalTimeSpan.Seconds);
        // MeasureColor is assigned before SetMeasureAreaTitle because that method compares against
        // it.
        SetMonthlyDose();
        MeasureColor = _measureActual.ColorCumulativeDose;
        SetMeasureAreaTitle();
    }

    public string MeasureSensor => _measureActual.SensorName;

    public bool IsVisibleBadgeCosmicOnAir => _measureActual.IsCosmicOnAirMeasure;

    public bool IsVisibleBadgeOpenRadiation => !_measureActual.IsCosmicOnAirMeasure;

    /// <summary>
    /// Shows only the day and the month name; the hour goes in MeasureStartHour. Both use the
    /// current culture's month names.
    /// </summary>
    public string MeasureStartDate => _measureActual.StartDate.ToString("dd MMMM ");
    public string MeasureStartHour => _measureActual.StartDate.ToString("HH:mm:ss");

    public string MeasureDuration
    {
        get => GetValue<string>(nameof(MeasureDuration));
        set => SetValue(value, nameof(MeasureDuration));
    }

    /// <summary>
    /// Leaves out the synthetic closing point added for the graph.
    /// </summary>
    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    public string MinimalMeasureDuration
    {
        get => GetValue<string>(nameof(MinimalMeasureDuration));
        set => SetValue(value, nameof(MinimalMeasureDuration));
    }

    public string MeasureEnvironment
    {
        get
        {
            if (!_measureActual.IsCosmicOnAirMeasure)
                return AppRes.OpenRadiationMeasureDetailPage_Info_Ground;
            return AppRes.OpenRadiationMeasureDetailPage_Info_Plane;
        }
    }

    public string MeasureCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item1;
    public string UnityCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item2;

    public string MeasureDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;
    public string UnityDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;

    public string MeasureCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;
    public string UnityCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;

    /// <summary>
    /// Turns the average dose rate into a monthly dose and splits it into a number and a unit. It
    /// also re-raises the visibility flag so the view re-checks whether to show it.
    /// </summary>
    public void SetMonthlyDose()
    {
        var monthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = monthlyDose.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDoseInMonth = monthlyDose.SetCumulativeDoseUnity().Item2;
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// The monthly estimate is shown only while the series' cumulative dose is at most 100000.
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth => _measureActual.CumulativeDose <= 100000;

    public string MeasureCumulativeDoseInMonth
    {
        get => GetValue<string>(nameof(MeasureCumulativeDoseInMonth));
        set => SetValue(value, nameof(MeasureCumulativeDoseInMonth));
    }

    public string UnityCumulativeDoseInMonth
    {
        get => GetValue<string>(nameof(UnityCumulativeDoseInMonth));
        set => SetValue(value, nameof(UnityCumulativeDoseInMonth));
    }

    public double ProgressBarValue => _measureActual.DoseBarProgress;

    public string MeasureColor
    {
        get => GetValue<string>(nameof(MeasureColor));
        set => SetValue(value, nameof(MeasureColor));
    }

    public string MeasureAreaTitle
    {
        get => GetValue<string>(nameof(MeasureAreaTitle));
        set => SetValue(value, nameof(MeasureAreaTitle));
    }

    /// <summary>
    /// Maps the cumulative-dose color to a localized regulation-area label. A color matching none
    /// of the six constants leaves MeasureAreaTitle unchanged.
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
        else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
        else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
    }

    public bool IsVisibleButtonSend => !_measureActual.IsSend;
    public bool IsVisibleBadgeSend => _measureActual.IsSend;

    /// <summary>
    /// Uploads the series using the credentials of the first stored OpenRadiation account. The
    /// synthetic graph point is left out of the upload. Only on success is the series marked as
    /// sent and saved, and both visibility flags are raised so the button gives way to the badge.
    /// The measures list is reloaded whatever the outcome.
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
        MeasurePageViewModel.Instance.GetMeasures(0);
    }

    public string DepartureAirport => _measureActual.DepartureAirport;

    public string ArrivalAirport => _measureActual.ArrivalAirport;

    public bool IsVisibleNoThunderstormFrame => !_measureActual.ThunderstormDuringFlight;
    public bool IsVisibleThunderstormFrame => _measureActual.ThunderstormDuringFlight;
}
