/*
 * Drives the desktop measures page from one shared view model. It merges stored measures of two
 * kinds into a single list sorted newest first, and lets the user select items from that list to
 * delete or send them. StartMeasure reads the stored MeasureSettings, starts the matching service
 * and primes the counters. Each later call to UpdateTimerValue then advances the run, either as a
 * countdown, a count-up, or a series of OPENRADIATION sub-measures that restart until stopped. The
 * fields measureType, duration, totalDurationMeasure, startValue and the two _openRadiation fields
 * carry progress from one call to the next. Many bound properties are computed from settings or
 * flags and only refresh when their names are raised explicitly.
 */
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Dispatching;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Services;
using VeldeLia.Utils.Units;
using System.Collections.ObjectModel;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

public class MeasuresPageViewModelDesktop : BaseViewModel
{
    /// <summary>
    /// Shared instance built when the type is first used. The constructor is public, so any other
    /// instance reloads measures and settings on its own.
    /// </summary>
    public static MeasuresPageViewModelDesktop Instance { get; } = new();
    /// <summary>
    /// Measures picked in selection mode. SelectItem toggles membership, and StopSelection clears
    /// it. It is a plain field, so only its contents change and the collection itself is never
    /// replaced.
    /// </summary>
    public ObservableCollection<Measure> SelectedMeasures = [];
    IDispatcherTimer timer;
    IDispatcherTimer durationTimer;
    /// <summary>
    /// Copied from the settings by StartMeasure. UpdateTimerValue dispatches on this copy, so
    /// editing the settings during a run does not switch the tick handler.
    /// </summary>
    MeasureType measureType;
    int measureTime;
    /// <summary>
    /// Target length in seconds of a finite measure, copied from measureTime by StartFiniteMeasure
    /// and counted down against in DecreaseTimer.
    /// </summary>
    int duration;
    /// <summary>
    /// Elapsed seconds handed to EndMeasure or EndOpenRadiationTimeMeasure when a run ends. An
    /// instant measure fixes it at 1, while the timer methods overwrite it on each tick.
    /// </summary>
    int totalDurationMeasure;
    /// <summary>
    /// Only StartFreeTimeMeasure writes it, setting it to 1. UpdateButtonSelection passes it as the
    /// duration when refreshing free-time and OPENRADIATION averages.
    /// </summary>
    int startValue;
    /// <summary>
    /// Cap for a free-time measure, 4 × 3600 = 14400 seconds, checked in IncreaseTimer.
    /// </summary>
    const int MaxTimeMeasure = 4 * 3600;
    /// <summary>
    /// Length of one timed sub-measure in seconds, taken from the settings minutes times 60, so 5
    /// minutes gives 300.
    /// </summary>
    int _openRadiationTimeMeasureDuration;
    /// <summary>
    /// Seconds used by the finished sub-measures of the current series. It is added to the running
    /// sub-measure's time to get the series total. After two 300-second sub-measures it holds 600,
    /// so 42 s into the third the total is 642.
    /// </summary>
    int _startOpenRadiationMeasureDuration;

    /// <summary>
    /// The list is loaded first because SetInformationMessage and the visibility getters call
    /// ListOfMeasures.Any(). Dose rate is then selected as the default reading, before
    /// SetRealTimeDatasTitle reads IsSelectedButtonCountRate. Finally the ground measure is
    /// selected over the plane measure.
    /// </summary>
    public MeasuresPageViewModelDesktop()
    {
        GetMeasures();
        ActivateSelectButton();
        IsVisibleRealTimeDatasArea = false;
        UpdateButtonSelection(true);
        IsVisibleNewMeasureArea = false;
        SetOpenRadiationMeasurePage();
        SetRealTimeDatasTitle();
        UpdateOpenRadiationButtonSelection(true);
    }

    public bool IsVisibleOpenRadiationMeasureRunningArea
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    // Search bar
    public string SearchBarText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    // Clear entry button
    public bool IsVisibleClearEntryButton
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Sets the flag and also raises its change by name.
    /// </summary>
    public void UpdateClearEntryButtonVisibility(bool isVisible)
    {
        IsVisibleClearEntryButton = isVisible;
        OnPropertyChanged(nameof(IsVisibleClearEntryButton));
    }

    // Search bar and Sort button visibility
    public bool IsVisibleSearchBar
    {
        get => ListOfMeasures.Any();
    }
    /// <summary>
    /// The two colors below are derived from this flag, so the setter raises their names too.
    /// </summary>
    public bool IsSortedList
    {
        get => GetValue<bool>();
        set
        {
            SetValue(value);
            OnPropertyChanged(nameof(SortedButtonColor));
            OnPropertyChanged(nameof(SortedButtonTextColor));
        }
    }
    /// <summary>
    /// Both colors are looked up by key in the first merged resource dictionary. When sorted, the
    /// button is filled with that color and has white text; otherwise it has a transparent fill
    /// with that color as text, so the two swap.
    /// </summary>
    public Color SortedButtonColor => IsSortedList ? (Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"] : Colors.Transparent;
    public Color SortedButtonTextColor => IsSortedList ? Colors.White : (Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"];
    public bool IsVisibleSortedButton
    {
        get => ListOfMeasures.Any();
    }
    // Information
    public void SetInformationMessage()
    {
        int numberOfMeasures = ListOfMeasures.Count;

        if (numberOfMeasures >= 25 && numberOfMeasures < 50)
        {
            InformationText = Resources.Strings.AppRes.MeasurePage_Information_HaveCarriedOut + ListOfMeasures.Count() + Resources.Strings.AppRes.MeasurePage_Information_OutOf50Measurement;
            InformationColor = (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];
            InformationImage = "info.png";
        }
        else if (ListOfMeasures.Count() == 50)
        {
            InformationText = Resources.Strings.AppRes.MeasurePage_Information_Reached50Measures;
            InformationColor = (Color)Application.Current.Resources.MergedDictionaries.First()["VallatraRed"];
            InformationImage = "info_red.png";
        }
        else
        {
            InformationText = "";
            InformationImage = "";
        }
    }
    public string InformationText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public Color InformationColor
    {
        get => GetValue<Color>();
        set => SetValue(value);
    }
    public string InformationImage
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    // Select button
    public bool IsEnableButtonSelect { get; private set; }
    /// <summary>
    /// Derived from the enable flag (1 when enabled, 0.5 when not), so both methods below raise
    /// both names.
    /// </summary>
    public double OpacityButtonSelect { get => IsEnableButtonSelect ? 1 : 0.5; }
    /// <summary>
    /// Called when a run ends. DesactivateSelectButton is its counterpart at run start, so the list
    /// cannot be put into selection mode during a measure.
    /// </summary>
    void ActivateSelectButton()
    {
        IsEnableButtonSelect = true;
        OnPropertyChanged(nameof(IsEnableButtonSelect));
        OnPropertyChanged(nameof(OpacityButtonSelect));
    }
    void DesactivateSelectButton()
    {
        IsEnableButtonSelect = false;
        OnPropertyChanged(nameof(IsEnableButtonSelect));
        OnPropertyChanged(nameof(OpacityButtonSelect));
    }

    /// <summary>
    /// Computed from IsSelectionRunning, so StartSelection and StopSelection raise this name after
    /// changing the flag.
    /// </summary>
    public string SelectionButtonText
    {
        get => IsSelectionRunning ? Resources.Strings.AppRes.MeasurePage_Button_Cancel : Resources.Strings.AppRes.MeasurePage_Button_Select;
    }

    public bool IsVisibleSelectButton
    {
        get => ListOfMeasures.Any();
    }
    public bool IsSelectionRunning
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Reloads the list with selection icon opacity 0.1, which is how the icons become visible in
    /// selection mode.
    /// </summary>
    void StartSelection()
    {
        IsSelectionRunning = true;
        OnPropertyChanged(nameof(SelectionButtonText));
        GetMeasures(0.1);
    }

    /// <summary>
    /// Leaves selection mode. It hides the action and send buttons, empties the selection, unchecks
    /// select-all, and reloads with icon opacity 0 so the selection icons disappear. StartMeasure,
    /// DeleteSelectedMeasures and the send method all finish through here.
    /// </summary>
    public void StopSelection()
    {
        IsSelectionRunning = false;
        OnPropertyChanged(nameof(SelectionButtonText));
        AreVisibleActionsButtons = false;
        IsVisibleButtonSendToVallatraWeb = false;
        SelectedMeasures.Clear();
        IsCheckedSelectAll = false;
        GetMeasures();
    }

    public void StartStopSelection()
    {
        if (IsSelectionRunning)
            StopSelection();
        else
            StartSelection();
    }

    // Measure list
    public ObservableCollection<Measure> ListOfMeasures
    {
        get => GetValue<ObservableCollection<Measure>>();
        set => SetValue(value);
    }
    /// <summary>
    /// Builds a new collection from both stores, appends the serial measures, then replaces it with
    /// a copy sorted by StartDate descending. A serial measure dated day 5 therefore comes before a
    /// stored measure dated day 3. Each call creates fresh Measure objects from the stores.
    /// </summary>
    public void GetMeasures(double selectionOpacity = 0)
    {
        ListOfMeasures = [.. new VeldeLiaMeasure().Select()];

        // Ajouter les éléments de la deuxième liste
        foreach (var item in new OpenRadiationSerialMeasure().Select())
        {
            ListOfMeasures.Add(item);
        }
        // Trier tous les éléments par StartDate
        ListOfMeasures = [.. ListOfMeasures.OrderByDescending(measure => measure.StartDate)];

        // Every item gets the given icon opacity. Serial measures get a cosmic or ground logo
        // depending on IsCosmicOnAirMeasure, and all other measures get an empty icon name.
        foreach (Measure measure in ListOfMeasures)
        {
            measure.SelectionIconOpacity = selectionOpacity;
            if (measure is OpenRadiationSerialMeasure)
            {
                if (((OpenRadiationSerialMeasure)measure).IsCosmicOnAirMeasure)
                {
                    measure.MeasureTypeIcon = "cosmic_on_air_logo.png";
                }
                else
                {
                    measure.MeasureTypeIcon = "openradiation_logo.png";
                }
            }
            else
            {
                measure.MeasureTypeIcon = "";
            }
        }

        SetInformationMessage();
        OnPropertyChanged(nameof(IsVisibleSearchBar));
        OnPropertyChanged(nameof(IsVisibleSelectButton));
        OnPropertyChanged(nameof(IsVisibleSortedButton));
    }
    /// <summary>
    /// Toggles the measure in or out of the selection. The action buttons are shown while at least
    /// one measure is selected.
    /// </summary>
    public void SelectItem(Measure measure)
    {
        if (SelectedMeasures.Contains(measure))
            SelectedMeasures.Remove(measure);
        else
            SelectedMeasures.Add(measure);

        if (SelectedMeasures.Any())
        {
            AreVisibleActionsButtons = true;
        }
        else
        {
            AreVisibleActionsButtons = false;
        }

        // Select-all is unchecked whenever exactly one item is missing from the selection. With 10
        // listed and all selected, deselecting one leaves 9 and clears the check.
        if (SelectedMeasures.Count == (ListOfMeasures.Count - 1))
        {
            IsCheckedSelectAll = false;
        }

    }

    //Measure selection
    public bool IsCheckedSelectAll
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool AreVisibleActionsButtons
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// A VeldeLiaMeasure is deleted directly. Any other selected item is cast to
    /// OpenRadiationSerialMeasure, so it must be one, or the cast throws InvalidCastException. For
    /// a series, its child measures are found by the series Index and deleted before the series row
    /// itself.
    /// </summary>
    public void DeleteSelectedMeasures()
    {
        foreach (Measure measureToDelete in SelectedMeasures)
        {
            if (measureToDelete is VeldeLiaMeasure)
            {
                (measureToDelete as VeldeLiaMeasure).Delete();
            }
            else
            {
                OpenRadiationSerialMeasure measureTypeToDelete = (OpenRadiationSerialMeasure)measureToDelete;
                foreach (OpenRadiationMeasure ormeasure in new OpenRadiationMeasure().SelectBySerialMeasureId(measureTypeToDelete.Index))
                    ormeasure.Delete();
                measureTypeToDelete.Delete();
            }
        }

        // Clearing and StopSelection happen only after the loop, because the loop enumerates
        // SelectedMeasures. StopSelection then reloads the list without the deleted rows.
        SelectedMeasures.Clear();
        StopSelection();

        SetInformationMessage();
        OnPropertyChanged(nameof(IsVisibleSearchBar));
        OnPropertyChanged(nameof(IsVisibleSelectButton));
        OnPropertyChanged(nameof(IsVisibleSortedButton));
    }

    // Radioactivity Real-Time data button unity
    public string RealTimeDatasTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// Reads the settings on every get. It is true only for an OPENRADIATION run in progress, and
    /// UpdateRealTimeDatasOpenRadiation raises it.
    /// </summary>
    public bool IsVisibleOpenRadiationAverageTitle
    {
        get => new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted;
    }
    /// <summary>
    /// During an OPENRADIATION run the header shows an average title that follows the count-rate or
    /// dose-rate toggle. Otherwise it shows the real-time reading title.
    /// </summary>
    public void SetRealTimeDatasTitle()
    {
        if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
        {
            if (IsSelectedButtonCountRate)
            {
                RealTimeDatasTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
            }
            else
            {
                RealTimeDatasTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
            }
        }
        else
        {
            RealTimeDatasTitle = Resources.Strings.AppRes.RealTimeDatas_Title_RealTimeReading;
        }
    }
    public bool IsSelectedButtonCountRate
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    /// <summary>
    /// When selected, the button gets a dark fill, white text and the NoShadow resource. When not
    /// selected, it gets a white fill, dark text and the ButtonShadow resource. The dose-rate
    /// button below follows the same scheme.
    /// </summary>
    public Color ButtonCountRateColor => IsSelectedButtonCountRate ? (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"] : Colors.White;
    public Color ButtonCountRateTextColor => IsSelectedButtonCountRate ? Colors.White : (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];
    public Shadow ButtonCountRateShadow => IsSelectedButtonCountRate ? (Shadow)Application.Current.Resources.MergedDictionaries.First()["NoShadow"] : (Shadow)Application.Current.Resources.MergedDictionaries.First()["ButtonShadow"];
    /// <summary>
    /// The setter of IsSelectedButtonCountRate does not raise these derived names, so
    /// UpdateButtonSelection calls this afterwards.
    /// </summary>
    void UpdateCountRateButton()
    {
        OnPropertyChanged(nameof(ButtonCountRateColor));
        OnPropertyChanged(nameof(ButtonCountRateTextColor));
        OnPropertyChanged(nameof(ButtonCountRateShadow));
    }
    public bool IsSelectedButtonDoseRate
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    public Color ButtonDoseRateColor => IsSelectedButtonDoseRate ? (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"] : Colors.White;
    public Color ButtonDoseRateTextColor => IsSelectedButtonDoseRate ? Colors.White : (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];
    public Shadow ButtonDoseRateShadow => IsSelectedButtonDoseRate ? (Shadow)Application.Current.Resources.MergedDictionaries.First()["NoShadow"] : (Shadow)Application.Current.Resources.MergedDictionaries.First()["ButtonShadow"];
    void UpdateDoseRateButton()
    {
        OnPropertyChanged(nameof(ButtonDoseRateColor));
        OnPropertyChanged(nameof(ButtonDoseRateTextColor));
        OnPropertyChanged(nameof(ButtonDoseRateShadow));
    }

    // Datas Value
    public string DatasValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    // Datas Unity
    public string DatasUnity
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// Without a sensor nothing is written, so the previous value stays on screen. The reading is
    /// rounded to 2 decimals before the unit helper splits it into value text and unit text;
    /// 12.3456 becomes 12.35 first.
    /// </summary>
    public void UpdateDatasUnity()
    {
        if (GlobalSession.Instance.Sensor != null)
        {
            if (IsSelectedButtonCountRate)
            {
                double datasValue = Math.Round((double)GlobalSession.Instance.Sensor?.CountRate, 2);

                DatasValue = datasValue.SetCountRateUnity().Item1;
                DatasUnity = datasValue.SetCountRateUnity().Item2;
            }
            else if (IsSelectedButtonDoseRate)
            {
                double datasValue = Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate, 2);

                DatasValue = datasValue.SetDoseRateUnity().Item1;
                DatasUnity = datasValue.SetDoseRateUnity().Item2;
            }
        }
    }
    /// <summary>
    /// Keeps the two toggles mutually exclusive: true selects dose rate, false selects count rate.
    /// It then refreshes both buttons and the live value. The average for the current settings type
    /// is refreshed last. A running OPENRADIATION series rewrites the header with series averages,
    /// instant measures use totalDurationMeasure, and free-time measures use startValue. A finite
    /// measure matches no branch and refreshes on its next DecreaseTimer tick.
    /// </summary>
    public void UpdateButtonSelection(bool isSelectedDoseRate)
    {
        if (isSelectedDoseRate)
        {
            IsSelectedButtonCountRate = false;
            IsSelectedButtonDoseRate = true;
        }
        else
        {
            IsSelectedButtonCountRate = true;
            IsSelectedButtonDoseRate = false;
        }

        UpdateCountRateButton();
        UpdateDoseRateButton();
        UpdateDatasUnity();

        if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
        {
            UpdateDoseRateAverageOrCountRateVisibility(startValue);
        }
        else if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.INSTANT_MEASURE)
        {
            UpdateDatasAverage(totalDurationMeasure);
        }
        else if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.FREE_TIME_MEASURE)
        {
            UpdateDatasAverage(startValue);
        }
    }

    //RealTime Datas
    public bool IsVisibleRealTimeDatasArea
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    /// <summary>
    /// Reads the settings on every get. It returns the minutes target for a timed OPENRADIATION
    /// measure and the counts target otherwise; the unit property below matches that choice.
    /// </summary>
    public int DurationOpenRadiationMeasure
    {
        get
        {
            return new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime ? new MeasureSettings().SelectFirst().OpenRadiationMeasureTime : new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
        }
    }
    public string UnityDurationOpenRadiationMeasure
    {
        get
        {
            return new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime ? " mn" : Resources.Strings.AppRes.OpenRadiationMeasureRunning_Unity_Counts;
        }
    }
    /// <summary>
    /// Ground selection shows the ground logo; any other state shows the cosmic logo.
    /// </summary>
    public string ImageMeasureType
    {
        get
        {
            return IsSelectedButtonOpenRadiationGroundMeasure ? "logo_openradiation_desktop.jpg" : "cosmic_on_air_logo.png";
        }
    }
    /// <summary>
    /// Series limit in hours, which IncreaseDurationTimer multiplies by 3600. A value of 0 means no
    /// limit.
    /// </summary>
    public int MaxDurationOpenRadiationMeasure
    {
        get
        {
            return new MeasureSettings().SelectFirst().OpenRadiationMeasureSerieMaxDuration;
        }
    }
    public DateTime OpenRadiationMeasureStartDate
    {
        get => GetValue<DateTime>();
        set => SetValue(value);
    }
    public bool IsVisibleNumberOfMeasure
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    public bool IsVisibleFirstMeasure
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    public int NumberOfMeasures
    {
        get => GetValue<int>();
        set => SetValue(value);
    }
    public string LastMeasuredValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public ObservableCollection<OpenRadiationMeasure> ListOfMeasuresOpenRadiation
    {
        get => GetValue<ObservableCollection<OpenRadiationMeasure>>();
        set => SetValue(value);
    }
    // RealTime datas average
    public string CumulativeDoseMeasureInProgressValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string AverageMeasureInProgressTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string AverageMeasureInProgressValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string AverageCountRateMeasureInProgressValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string AverageDoseRateMeasureInProgressValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// Averages come from the MeasureService sample lists, divided over the sum of their sample
    /// times cast to int. The title and value follow whichever toggle is on. With no samples, fixed
    /// zero strings are shown, such as "0.00 µSv/h" and "0.00 µSv". The cumulative dose combines
    /// the dose-rate average with the given duration.
    /// </summary>
    public void UpdateDatasAverage(int duration)
    {
        double countRateAverage = MeasureComputer.Instance.CalculateCountRateAverage(MeasureService.Instance.ListOfCountRate, (int)MeasureService.Instance.ListOfTime.Sum());
        double doseRateAverage = MeasureComputer.Instance.CalculateDoseRateAverage(MeasureService.Instance.ListOfDoseRate, (int)MeasureService.Instance.ListOfTime.Sum());

        if (IsSelectedButtonCountRate)
        {
            AverageMeasureInProgressTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
            AverageMeasureInProgressValue = MeasureService.Instance.ListOfCountRate.Count == 0 ? "0.00" + " " + "cps" : countRateAverage.SetCountRateUnity().Item1 + " " + countRateAverage.SetCountRateUnity().Item2;
        }
        if (IsSelectedButtonDoseRate)
        {
            AverageMeasureInProgressTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
            AverageMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 ? "0.00" + " " + "µSv/h" : doseRateAverage.SetDoseRateUnity().Item1 + " " + doseRateAverage.SetDoseRateUnity().Item2;
        }
        CumulativeDoseMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 ? "0.00" + " " + "µSv" : MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item1 + " " + MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item2;
    }
    /// <summary>
    /// Works like UpdateDatasAverage, but reads the OpenRadiationMeasureService lists and writes
    /// the header title, value and unit. With no samples yet, it shows "--,--" with a default unit,
    /// which is what StartMeasure and the cancel path rely on to blank the header.
    /// </summary>
    public void UpdateDoseRateAverageOrCountRateVisibility(int duration)
    {
        double countRateAverage = MeasureComputer.Instance.CalculateCountRateAverage(OpenRadiationMeasureService.Instance.ListOfCountRate, (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
        double doseRateAverage = MeasureComputer.Instance.CalculateDoseRateAverage(OpenRadiationMeasureService.Instance.ListOfDoseRate, (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());

        if (IsSelectedButtonCountRate)
        {
            RealTimeDatasTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;

            DatasValue = OpenRadiationMeasureService.Instance.ListOfCountRate.Count == 0 ? "--,--" : countRateAverage.SetCountRateUnity().Item1;
            DatasUnity = OpenRadiationMeasureService.Instance.ListOfCountRate.Count == 0 ? "cps" : countRateAverage.SetCountRateUnity().Item2;
        }
        if (IsSelectedButtonDoseRate)
        {
            RealTimeDatasTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;

            DatasValue = OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0 ? "--,--" : doseRateAverage.SetDoseRateUnity().Item1;
            DatasUnity = OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0 ? "µSv/h" : doseRateAverage.SetDoseRateUnity().Item2;
        }
    }
    /// <summary>
    /// Puts the instantaneous sensor reading, rounded to 2 decimals, into the in-progress fields. A
    /// sensor must be present, since casting a null nullable result to double throws
    /// InvalidOperationException.
    /// </summary>
    public void UpdateRealTimeDatasOpenRadiation()
    {
        if (IsSelectedButtonCountRate)
        {
            AverageMeasureInProgressTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_CountRate;
            AverageMeasureInProgressValue = Math.Round((double)GlobalSession.Instance.Sensor?.CountRate, 2).SetCountRateUnity().Item1 + " " + Math.Round((double)GlobalSession.Instance.Sensor?.CountRate, 2).SetCountRateUnity().Item2;
        }
        if (IsSelectedButtonDoseRate)
        {
            AverageMeasureInProgressTitle = Resources.Strings.AppRes.OpenRadiationMeasureRunning_Info_DoseRate;
            AverageMeasureInProgressValue = Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate, 2).SetDoseRateUnity().Item1 + " " + Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate, 2).SetDoseRateUnity().Item2;
        }
        OnPropertyChanged(nameof(IsVisibleOpenRadiationAverageTitle));
    }

    /// <summary>
    /// These getters are derived from the stored settings, so raising them at series start makes
    /// the running area show the current settings.
    /// </summary>
    void UpdateOpenRadiationMeasureRunningArea()
    {
        OnPropertyChanged(nameof(DurationOpenRadiationMeasure));
        OnPropertyChanged(nameof(UnityDurationOpenRadiationMeasure));
        OnPropertyChanged(nameof(MaxDurationOpenRadiationMeasure));
        OnPropertyChanged(nameof(ProgressBarMinimum));
        OnPropertyChanged(nameof(ProgressBarMaximum));
        OnPropertyChanged(nameof(ImageMeasureType));
    }
    // Start finite/instant/free measure
    public async Task StartMeasure()
    {
        if (ListOfMeasures.Count < 50)
        {
            if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
            {
                OpenRadiationMeasureService.Instance.StartMeasure();
                UpdateDoseRateAverageOrCountRateVisibility(0);
            }
            else
            {
                MeasureService.Instance.StartMeasure();
            }
            IsVisibleRealTimeDatasArea = true;
            IsVisibleNewMeasureArea = false;
            StopSelection();
            DesactivateSelectButton();
            // Copies the type and time from every settings row in turn, so with several rows the
            // last row's values remain.
            foreach (MeasureSettings settings in new MeasureSettings().Select())
            {
                measureType = settings.MeasureType;
                measureTime = settings.MeasureTime;
            }
            IsVisibleMeasureRunningArea = measureType == MeasureType.OPENRADIATION_MEASURE ? false : true;
            IsVisibleOpenRadiationMeasureRunningArea = measureType == MeasureType.OPENRADIATION_MEASURE ? true : false;
            AreVisibleMeasureOpenRadiationButtons = false;
            OnPropertyChanged(nameof(NewMeasureAreaTitle));
            // Any unrecognised type runs as a finite measure. The instant case is awaited, so
            // StartMeasure completes only after that one-second measure is stopped.
            switch (measureType)
            {
                case MeasureType.FINITE_MEASURE:
                    StartFiniteMeasure();
                    break;
                case MeasureType.INSTANT_MEASURE:
                    await StartInstantMeasure();
                    break;
                case MeasureType.FREE_TIME_MEASURE:
                    StartFreeTimeMeasure();
                    break;
                case MeasureType.OPENRADIATION_MEASURE:
                    StartOpenRadiationMeasure();
                    break;
                default:
                    StartFiniteMeasure();
                    break;
            }
        }
        else
        {
            MeasureCountAlertDialogViewModelDesktop.Instance.OpenDialog();
        }
    }
    /// <summary>
    /// Only primes the countdown; the counting itself happens in DecreaseTimer on each tick.
    /// </summary>
    void StartFiniteMeasure()
    {
        duration = measureTime;
        totalDurationMeasure = 0;
    }

    /// <summary>
    /// Returns the remaining seconds: duration minus the summed sample times. With duration 60 and
    /// a sum of 45 it returns 15 and stores 45. The averages are refreshed before
    /// totalDurationMeasure is updated, so they use the previous tick's elapsed value. The measure
    /// stops only once the sum exceeds duration, and that tick returns 0.
    /// </summary>
    int DecreaseTimer()
    {
        if (MeasureService.Instance.ListOfTime.Sum() <= duration)
        {
            UpdateDatasAverage(totalDurationMeasure);
            totalDurationMeasure = (int)MeasureService.Instance.ListOfTime.Sum();
            return (int)(duration - MeasureService.Instance.ListOfTime.Sum());
        }
        else
        {
            StopMeasure();
            return 0;
        }
    }

    /// <summary>
    /// Fixes the elapsed time at 1 second, waits 1000 ms, and ends the measure with that value.
    /// </summary>
    async Task StartInstantMeasure()
    {
        totalDurationMeasure = 1;
        await Task.Delay(1000);
        StopMeasure();
    }

    void StartFreeTimeMeasure()
    {
        startValue = 1;
        totalDurationMeasure = 0;
    }

    /// <summary>
    /// Counts up: it refreshes the averages with the elapsed time, then stores and returns it
    /// through the assignment expression. A sum of 3725 returns 3725, which UpdateTimerValue shows
    /// as 01:02:05. Once 14400 seconds is reached it stops and returns 0.
    /// </summary>
    int IncreaseTimer()
    {
        if (MeasureService.Instance.ListOfTime.Sum() < MaxTimeMeasure)
        {
            UpdateDatasAverage((int)(MeasureService.Instance.ListOfTime.Sum()));
            return totalDurationMeasure = (int)MeasureService.Instance.ListOfTime.Sum();
        }
        else
        {
            StopMeasure();
            return 0;
        }
    }

    /// <summary>
    /// Resets the series. The measure list is emptied, which keeps IsEnableStopMeasureButton false,
    /// and the stop button is drawn at half opacity until the first sub-measure completes. The
    /// sub-measure length is converted to seconds, and the accumulator and count start at zero.
    /// </summary>
    void StartOpenRadiationMeasure()
    {
        UpdateOpenRadiationMeasureRunningArea();
        ListOfMeasuresOpenRadiation = [];
        IsVisibleCancelMeasureButton = true;
        GraphsPageViewModelDesktop.Instance.InitOpenRadiationDoseRateChart();
        OpacityStopButton = 0.5;
        UpdateStopButton();
        _openRadiationTimeMeasureDuration = new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60;
        IsVisibleNumberOfMeasure = false;
        IsVisibleFirstMeasure = true;
        OpenRadiationMeasureStartDate = DateTime.Now;
        NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
        _startOpenRadiationMeasureDuration = 0;
    }

    /// <summary>
    /// Starts the service again for the next sub-measure; RestartOpenRadiationCountsMeasure does
    /// the same for counts mode.
    /// </summary>
    void RestartOpenRadiationTimeMeasure()
    {
        OpenRadiationMeasureService.Instance.StartMeasure();
    }

    /// <summary>
    /// While the running sub-measure is shorter than its target, this shows the elapsed seconds on
    /// the progress bar and refreshes the header averages. It returns the series total: with 600
    /// accumulated and 120 running, 720 is shown as 00:12:00.
    /// </summary>
    async Task<int> MeasureTimer()
    {
        if (OpenRadiationMeasureService.Instance.ListOfTime.Sum() < _openRadiationTimeMeasureDuration)
        {
            ProgressBarValue = (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
            UpdateDoseRateAverageOrCountRateVisibility((int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
            return totalDurationMeasure = _startOpenRadiationMeasureDuration + (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
        }
        else
        {
            // The running sub-measure's time is added to the accumulator before the service is
            // ended and restarted. The sub-measure is ended with totalDurationMeasure, which
            // IncreaseDurationTimer has just set to that sub-measure's own time in this tick.
            // After this the stop button is enabled and 0 is shown.
            _startOpenRadiationMeasureDuration = _startOpenRadiationMeasureDuration + (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
            await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(totalDurationMeasure);
            UpdateDoseRateAverageOrCountRateVisibility((int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
            NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
            CumulativeDoseMeasureInProgressValue = OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1 + " " + OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2;
            IsVisibleNumberOfMeasure = true;
            IsVisibleFirstMeasure = false;
            RestartOpenRadiationTimeMeasure();
            OpacityStopButton = 1;
            OnPropertyChanged(nameof(IsEnableStopMeasureButton));
            OnPropertyChanged(nameof(OpacityStopButton));
            return 0;
        }
    }

    /// <summary>
    /// Counts mode: the target is the counts setting and the progress bar tracks TotalOfCOunts.
    /// MeasureReliability is raised so it reads, for example, "37/100".
    /// </summary>
    async Task<int> IncreaseCountMeasureTimer()
    {
        if (OpenRadiationMeasureService.Instance.TotalOfCOunts < new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts)
        {
            UpdateDoseRateAverageOrCountRateVisibility((int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
            ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
            OnPropertyChanged(nameof(MeasureReliability));
            return totalDurationMeasure = _startOpenRadiationMeasureDuration + (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
        }
        else
        {
            // Mirrors the timed branch of MeasureTimer: it adds to the accumulator, ends the
            // sub-measure, updates the count and cumulative dose, restarts the service and enables
            // the stop button.
            _startOpenRadiationMeasureDuration = _startOpenRadiationMeasureDuration + (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
            ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
            await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(totalDurationMeasure);
            NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
            UpdateDoseRateAverageOrCountRateVisibility(totalDurationMeasure);
            CumulativeDoseMeasureInProgressValue = OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1 + " " + OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2;
            IsVisibleNumberOfMeasure = true;
            IsVisibleFirstMeasure = false;
            OpacityStopButton = 1;
            RestartOpenRadiationCountsMeasure();
            UpdateStopButton();
            return 0;
        }
    }

    void RestartOpenRadiationCountsMeasure()
    {
        OpenRadiationMeasureService.Instance.StartMeasure();
    }

    /// <summary>
    /// Enforces the series limit. The accumulated time plus the running time is compared with the
    /// hours limit times 3600. With a 1-hour limit, 3300 + 301 = 3601 exceeds 3600 and stops the
    /// series. In every other case, and always when the limit is 0, it stores only the running
    /// sub-measure's time.
    /// </summary>
    void IncreaseDurationTimer()
    {
        if (MaxDurationOpenRadiationMeasure != 0)
        {
            if (_startOpenRadiationMeasureDuration + OpenRadiationMeasureService.Instance.ListOfTime.Sum() <= MaxDurationOpenRadiationMeasure * 3600)
            {
                totalDurationMeasure = (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
            }
            else
            {
                StopOpenRadiationMeasure();
            }
        }
        else
        {
            totalDurationMeasure = (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
        }
    }

    // Open radiation measure button
    public void SetOpenRadiationMeasurePage()
    {
        MeasureType measureType = new MeasureSettings().SelectFirst().MeasureType;
        AreVisibleMeasureOpenRadiationButtons = measureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.Sensor != null;
        OnPropertyChanged(nameof(NewMeasureAreaTitle));
    }

    public bool AreVisibleMeasureOpenRadiationButtons
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool IsSelectedButtonOpenRadiationGroundMeasure
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// The fill is driven by IsCosmicOnAirMeasure and the border by the ground flag.
    /// UpdateOpenRadiationButtonSelection keeps those two flags opposite, so both follow the same
    /// choice.
    /// </summary>
    public Color ButtonOpenRadiationGroundMeasureColor => IsCosmicOnAirMeasure ? Colors.White : Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] as Color;
    public Color ButtonOpenRadiationGroundMeasureBorderColor => IsSelectedButtonOpenRadiationGroundMeasure ? Application.Current.Resources.MergedDictionaries.First()["Gray700"] as Color : Application.Current.Resources.MergedDictionaries.First()["DarkGray100"] as Color;
    void UpdateButtonOpenRadiationGroundMeasure()
    {
        OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureColor));
        OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureBorderColor));
    }
    public bool IsCosmicOnAirMeasure
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public Color ButtonOpenRadiationPlaneMeasureColor => IsCosmicOnAirMeasure ? Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] as Color : Colors.White;
    public Color ButtonOpenRadiationPlaneMeasureBorderColor => IsCosmicOnAirMeasure ? Application.Current.Resources.MergedDictionaries.First()["Gray700"] as Color : Application.Current.Resources.MergedDictionaries.First()["DarkGray100"] as Color;
    void UpdateButtonOpenRadiationPlaneMeasure()
    {
        OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureColor));
        OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureBorderColor));
    }
    /// <summary>
    /// Keeps the ground and plane flags opposite, then raises the button visuals and the title,
    /// which reads IsCosmicOnAirMeasure.
    /// </summary>
    public void UpdateOpenRadiationButtonSelection(bool isSelectedGroundMeasure)
    {
        if (isSelectedGroundMeasure)
        {
            IsSelectedButtonOpenRadiationGroundMeasure = true;
            IsCosmicOnAirMeasure = false;
        }
        else
        {
            IsSelectedButtonOpenRadiationGroundMeasure = false;
            IsCosmicOnAirMeasure = true;
        }
        UpdateButtonOpenRadiationPlaneMeasure();
        UpdateButtonOpenRadiationGroundMeasure();
        OnPropertyChanged(nameof(NewMeasureAreaTitle));
    }

    // Progress bar
    public int ProgressBarMinimum
    {
        get => 0;
    }
    /// <summary>
    /// For timed mode the maximum is in seconds (minutes × 60, so 5 minutes gives 300), to match
    /// ProgressBarValue. For counts mode it is the counts target.
    /// </summary>
    public int ProgressBarMaximum
    {
        get => new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime ? new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60 : new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
    }
    public int ProgressBarValue
    {
        get => GetValue<int>();
        set => SetValue(value);
    }
    /// <summary>
    /// Empty in timed mode. In counts mode it shows progress over target, for example "37/100".
    /// </summary>
    public string MeasureReliability
    {
        get => new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime ? "" : ProgressBarValue.ToString() + "/" + new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts.ToString();
    }

    // New Measure area
    public bool IsVisibleNewMeasureArea
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    /// <summary>
    /// Any non-OPENRADIATION type gets the generic title. For OPENRADIATION, the title depends on
    /// whether the plane or the ground measure is chosen.
    /// </summary>
    public string NewMeasureAreaTitle
    {
        get => new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE ? IsCosmicOnAirMeasure ? Resources.Strings.AppRes.StartMeasureArea_Title_NewMeasureOnPlane : Resources.Strings.AppRes.StartMeasureArea_Title_NewMeasureOnGround : Resources.Strings.AppRes.StartMeasureArea_Title_NewMeasure;
    }

    // Measure running area
    public bool IsVisibleMeasureRunningArea
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    /// <summary>
    /// Declared async void, so DecreaseTimer, IncreaseTimer and StartInstantMeasure go on without
    /// waiting. The page switches back at once, and the select button is re-enabled only after
    /// EndMeasure completes, using totalDurationMeasure as the duration.
    /// </summary>
    public async void StopMeasure()
    {
        IsVisibleRealTimeDatasArea = true;
        IsVisibleNewMeasureArea = true;
        IsVisibleMeasureRunningArea = false;
        AverageMeasureInProgressValue = null;
        CumulativeDoseMeasureInProgressValue = null;
        await MeasureService.Instance.EndMeasure(totalDurationMeasure);
        ActivateSelectButton();
    }

    // Stop OpenRadiation measure button
    public bool IsEnableStopMeasureButton
    {
        get => ListOfMeasuresOpenRadiation?.Count > 0;
    }

    public double OpacityStopButton
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    void UpdateStopButton()
    {
        OnPropertyChanged(nameof(IsEnableStopMeasureButton));
        OnPropertyChanged(nameof(OpacityStopButton));
    }

    public bool IsVisibleCancelMeasureButton
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Ends the series with its full length, the accumulated time plus the running sub-measure's
    /// time; this call is not awaited. It does not change IsMeasureStarted, so the header title is
    /// chosen from that flag as it stands.
    /// </summary>
    public void StopOpenRadiationMeasure()
    {
        IsVisibleRealTimeDatasArea = true;
        IsVisibleNewMeasureArea = true;
        IsVisibleMeasureRunningArea = false;
        IsVisibleOpenRadiationMeasureRunningArea = false;
        ProgressBarValue = 0;
        LastMeasuredValue = null;
        CumulativeDoseMeasureInProgressValue = null;
        OpenRadiationMeasureService.Instance.EndOpenRadiationSerial(_startOpenRadiationMeasureDuration + (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
        ActivateSelectButton();
        IsVisibleCancelMeasureButton = false;
        SetOpenRadiationMeasurePage();
        SetRealTimeDatasTitle();
    }

    /// <summary>
    /// Discards the series without ending it. IsMeasureStarted is cleared and the service lists are
    /// reset before the header is refreshed. As a result the averages show "--,--" and
    /// SetRealTimeDatasTitle picks the real-time reading title.
    /// </summary>
    public void CancelOpenRadiationMeasure()
    {
        if (timer != null && timer.IsRunning)
            timer.Stop();
        if (durationTimer != null && durationTimer.IsRunning)
            durationTimer.Stop();

        IsVisibleRealTimeDatasArea = true;
        IsVisibleNewMeasureArea = true;
        IsVisibleMeasureRunningArea = false;
        IsVisibleOpenRadiationMeasureRunningArea = false;
        ProgressBarValue = 0;
        LastMeasuredValue = null;
        CumulativeDoseMeasureInProgressValue = null;
        ActivateSelectButton();
        IsVisibleCancelMeasureButton = false;
        GlobalSession.Instance.IsMeasureStarted = false;
        OpenRadiationMeasureService.Instance.ResetList();
        UpdateDoseRateAverageOrCountRateVisibility(0);
        OpenRadiationMeasureService.Instance.CountRateAverageEvolution = 0;
        OpenRadiationMeasureService.Instance.DoseRateAverageEvolution = 0;
        SetOpenRadiationMeasurePage();
        SetRealTimeDatasTitle();
    }

    // Timer
    public string TimerHourValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string TimerMinuteValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    public string TimerSecondesValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    /// <summary>
    /// Called per tick; it dispatches on the measureType cached at start. For OPENRADIATION the
    /// series limit is checked first, and then the timed or counts handler supplies the seconds to
    /// show. The result is split into two-digit parts, so 3725 gives "01", "02", "05".
    /// TimeSpan.Hours leaves out whole days.
    /// </summary>
    public async void UpdateTimerValue()
    {
        TimeSpan durationTimespan = TimeSpan.FromSeconds(0);

        if (measureType == MeasureType.FINITE_MEASURE)
        {
            durationTimespan = TimeSpan.FromSeconds(DecreaseTimer());
        }
        else if (measureType == MeasureType.INSTANT_MEASURE)
        {
            durationTimespan = TimeSpan.FromSeconds(1);
        }
        else if (measureType == MeasureType.FREE_TIME_MEASURE)
        {
            durationTimespan = TimeSpan.FromSeconds(IncreaseTimer());
        }
        else if (measureType == MeasureType.OPENRADIATION_MEASURE)
        {
            IncreaseDurationTimer();
            if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
            {
                durationTimespan = TimeSpan.FromSeconds(await MeasureTimer());
            }
            else
            {
                durationTimespan = TimeSpan.FromSeconds(await IncreaseCountMeasureTimer());
            }
        }
        TimerHourValue = durationTimespan.Hours.ToString("00");
        TimerMinuteValue = durationTimespan.Minutes.ToString("00");
        TimerSecondesValue = durationTimespan.Seconds.ToString("00");
        OnPropertyChanged(nameof(TimerHourValue));
        OnPropertyChanged(nameof(TimerMinuteValue));
        OnPropertyChanged(nameof(TimerSecondesValue));
    }

    /// <summary>
    /// Shows the reading and new-measure areas once a device is connected, and re-evaluates the
    /// OPENRADIATION buttons.
    /// </summary>
    public void SetConnectedComponents()
    {
        IsVisibleRealTimeDatasArea = true;
        IsVisibleNewMeasureArea = true;
        SetOpenRadiationMeasurePage();
    }

    /// <summary>
    /// A running OPENRADIATION series is cancelled before every measure area is hidden. Other
    /// measure types are only hidden here.
    /// </summary>
    public void DisconnectToDevices()
    {
        if (GlobalSession.Instance.IsMeasureStarted && new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
        {
            CancelOpenRadiationMeasure();
        }
        IsVisibleRealTimeDatasArea = false;
        IsVisibleNewMeasureArea = false;
        IsVisibleMeasureRunningArea = false;
        IsVisibleCancelMeasureButton = false;
        IsVisibleOpenRadiationMeasureRunningArea = false;
        AreVisibleMeasureOpenRadiationButtons = false;
        OnPropertyChanged(nameof(NewMeasureAreaTitle));
    }

    //Send measure to VallatraWeb

    public bool IsVisibleButtonSendToVallatraWeb
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Only selected VeldeLiaMeasure items whose IsSend is false are sent, each awaited in turn.
    /// The query is lazy and reads SelectedMeasures, so StopSelection, which clears that
    /// collection, must come after the loop.
    /// </summary>
    public async Task SendAllMeasureToVallatraWeb()
    {
        var measuresToSend = SelectedMeasures.Where(m => !m.IsSend && m is VeldeLiaMeasure);
        if (measuresToSend.Any())
        {
            foreach (VeldeLiaMeasure measure in measuresToSend)
            {
                await VallatraWeb.VallatraWebService.Instance.SendMeasure(measure);
            }
            StopSelection();
            await Toast.Make(Resources.Strings.AppRes.MeasuresPageDesktop_Toast_SendMeasureOver).Show();
        }
        else
        {
            StopSelection();
            await Toast.Make(Resources.Strings.AppRes.MeasuresPageDesktop_Toast_NoMeasureToSend).Show();
        }
    }
}
