/*
 * Backs a desktop page that shows an already saved serial OpenRadiation measurement. The
 * constructor loads the individual measures linked by the serial measure's Index, appends a
 * zero-dose closing point for the graph, then computes the durations, monthly dose, colour and
 * area title. Counts and sends leave out that last point. SendMeasureToOpenRadiation sends the
 * measures with the first stored account, marks the serial measure as sent on success and
 * refreshes the measures page list. The remaining properties are read-only views over the stored
 * measure.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

public class OpenRadiationDetailPageViewModelDesktop : BaseViewModel
{
    #region OpenRadiationDetailPageViewModelDesktop

    private readonly OpenRadiationSerialMeasure _measureActual;

    public OpenRadiationDetailPageViewModelDesktop(OpenRadiationSerialMeasure measure)
    {
        _measureActual = measure;
        // Loads the children saved with this serial measure; AddMeasureToGraph needs at least one,
        // since it calls Last().
        ListOfMeasures = new ObservableCollection<OpenRadiationMeasure>(new OpenRadiationMeasure().SelectBySerialMeasureId(_measureActual.Index));

        AddMeasureToGraph();
        SetDatas();
    }

    public string MeasureTitle => _measureActual.Title;
    public string Comment => _measureActual.Comment;

    /// <summary>
    /// Null when no tags are stored; otherwise the ";"-joined string written at save time is split
    /// back, so "a;b" gives ["a", "b"].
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
    /// Adds a closing graph point at the last measure's end time, with the same altitude and a dose
    /// rate of 0. It is never a real measurement.
    /// </summary>
    private void AddMeasureToGraph()
    {
        var lastGraphMeasure = new OpenRadiationMeasure()
        {
            Altitude = ListOfMeasures.Last().Altitude,
            AverageDoseRate = 0,
            StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration)
        };
        ListOfMeasures.Add(lastGraphMeasure);
    }

    private void SetDatas()
    {
        // Set measure duration
        var timeSpan = TimeSpan.FromSeconds(_measureActual.Duration);
        MeasureDuration = $"{timeSpan.Hours:D2}h:{timeSpan.Minutes:D2}m:{timeSpan.Seconds:D2}s";

        // Set minimal duration
        var minimalDuration = ListOfMeasures[0].Duration;
        // The Where filter captures minimalDuration and is evaluated lazily, so each item is
        // compared with the current minimum. With durations 30, 20, 25 the seed is 30, it drops to
        // 20, then 25 is filtered out. Take leaves out the graph point.
        foreach (var measure in ListOfMeasures.Take(ListOfMeasures.Count - 1).Where((OpenRadiationMeasure m) => m.Duration < minimalDuration))
        {
            minimalDuration = measure.Duration;
        }

        var minimalTimeSpan = TimeSpan.FromSeconds(minimalDuration);
        MinimalMeasureDuration =
            $"{minimalTimeSpan.Hours:D2}h:{minimalTimeSpan.Minutes:D2}m:{minimalTimeSpan.Seconds:D2}s";

        SetMonthlyDose();
        // Assigned before SetMeasureAreaTitle, which reads it.
        MeasureColor = _measureActual.ColorCumulativeDose;
        SetMeasureAreaTitle();
    }


    public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get; set; }

    public string MeasureSensor => _measureActual.SensorName;
    public string MeasureStartDate => _measureActual.StartDate.ToString("dd MMMM ");
    public string MeasureStartHour => _measureActual.StartDate.ToString("HH:mm:ss");

    public string MeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    public string MinimalMeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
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

    public string MeasureCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item1;

    public string UnityCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item2;

    public string MeasureDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item1;
    public string UnityDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item2;
    public string MeasureCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item1;

    public string UnityCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item2;

    /// <summary>
    /// Converts the average dose rate into a monthly dose and splits the value from its unit. The
    /// visibility flag is re-notified because it is computed.
    /// </summary>
    public void SetMonthlyDose()
    {
        double averageMonthlyDose =
            MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth =
            UnityExtension.SetCumulativeDoseUnity(averageMonthlyDose).Item1;
        UnityCumulativeDoseInMonth =
            UnityExtension.SetCumulativeDoseUnity(averageMonthlyDose).Item2;
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// The monthly estimate is hidden when the cumulative dose is above 100000.
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth => _measureActual.CumulativeDose <= 100000;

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

    public double ProgressBarValue => _measureActual.DoseBarProgress;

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
    /// A colour that matches none of the six constants leaves the title unset.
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

    /// <summary>
    /// The send button and the sent badge are exclusive, and both are re-notified after a
    /// successful send.
    /// </summary>
    public bool IsVisibleButtonSend => !_measureActual.IsSend;
    public bool IsVisibleBadgeSend => _measureActual.IsSend;

    /// <summary>
    /// Sends every measure except the graph point with the first stored account, then saves IsSend
    /// and notifies the view on success. The toast checks IsSend afterwards, so it also appears
    /// when the measure was already marked as sent. The measures list is refreshed in every case.
    /// </summary>
    public async Task SendMeasureToOpenRadiation()
    {
        // send individual measures
        var openRadiationAccount = new OpenRadiationAccount().SelectFirst();
        if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(openRadiationAccount.Username, openRadiationAccount.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
        {
            _measureActual.IsSend = true;
            _measureActual.Update();

            OnPropertyChanged(nameof(IsVisibleBadgeSend));
            OnPropertyChanged(nameof(IsVisibleButtonSend));
        }

        if (_measureActual.IsSend)
            await Toast.Make(AppRes.OpenRadiationDetailPage_SnackbarInfo_MeasuresSent, ToastDuration.Long, 14)
                .Show();

        // update the list of measures
        MeasuresPageViewModelDesktop.Instance.GetMeasures();
    }

    /// <summary>
    /// An environment button shows only on an exact string match, so at most one is visible and any
    /// other value shows none.
    /// </summary>
    public bool IsVisibleCountryButton => _measureActual.MeasureEnvironment == "countryside";
    public bool IsVisibleCityButton => _measureActual.MeasureEnvironment == "city";
    public bool IsVisibleInsideButton => _measureActual.MeasureEnvironment == "inside";

    public bool IsVisibleOnTheRoadButton => _measureActual.MeasureEnvironment == "ontheroad";

    /// <summary>
    /// A height button shows only for one of the two height constants, so any other value shows
    /// neither. Exactly one of the two rain buttons is always visible.
    /// </summary>
    public bool IsVisibleOnTheGroundButton => _measureActual.MeasurementHeight == MeasurementHeight.GROUND;
    public bool IsVisibleAtOneMeterButton => _measureActual.MeasurementHeight == MeasurementHeight.ONE_METER;
    public bool IsVisibleRainButton => _measureActual.IsRainingDuringMeasurement;
    public bool IsVisibleNoRainButton => !_measureActual.IsRainingDuringMeasurement;

    #endregion
}
