/*
 * Backs a desktop summary page shown after a serial OpenRadiation measurement, where the user adds
 * a title, flight details, a location, a comment and tags before saving. The constructor takes the
 * serial measure and its individual measures, appends a zero-dose closing point for the graph, and
 * fills the display strings. Every count and loop that concerns real measures therefore skips the
 * last list item. VerifySaveMeasure validates the form, then either opens the latitude/longitude
 * alert dialog or calls SaveMeasure. SaveMeasure writes the serial measure and then its children,
 * optionally stores the flight dose and sends to OpenRadiation, keeps the location and navigates
 * back to the measures page.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;
using MeasureSettings = VeldeLia.Datas.Measures.MeasureSettings;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

public class CosmicOnAirSummaryPageViewModelDesktop : BaseViewModel
{
    #region CosmicOnAirSummaryPageViewModelDesktop

    /// <summary>
    /// The serial measure being summarised; CompleteMeasure and CompleteMeasureInList overwrite its
    /// fields just before it is saved.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;

    public CosmicOnAirSummaryPageViewModelDesktop(OpenRadiationSerialMeasure measure,
        ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        _measureActual = measure;
        ListOfMeasures = listOfMeasures;

        // Must run before SetDatas, because the minimal-duration loop and
        // NumberOfOpenRadiationMeasures assume the extra graph point is already the last item.
        AddMeasureToGraph();

        SetDatas();
        // Runs after SetDatas because it reads MeasureColor, which SetDatas assigns.
        SetMeasureAreaTitle();

        IsEnableButtonSave = true;

        // Both dose checkboxes start in the "do not save" state; only IsCheckedSaveFlyDoseCheckbox
        // is read later, by SaveCumulativeDose.
        IsCheckedNotSaveDoseCheckbox = true;
        IsCheckedSaveFlyDoseCheckbox = false;
        UpdateButtonSave();
    }

    public string MeasureTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string FlyNumber
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Appends a closing point so the graph falls to zero when the last measure ends. It has the
    /// same altitude, a dose rate of 0, and a start equal to the last start plus its duration: a
    /// last measure starting 10:00:00 and lasting 60 s gives a point at 10:01:00. Throws on an
    /// empty list, since Last() needs an item.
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
        // Formats only the Hours, Minutes and Seconds components, so 3725 s gives "01h:02m:05s".
        var timeSpan = TimeSpan.FromSeconds(_measureActual.Duration);
        MeasureDuration = $"{timeSpan.Hours:D2}h:{timeSpan.Minutes:D2}m:{timeSpan.Seconds:D2}s";

        // Set minimal duration
        var minimalDuration = ListOfMeasures[0].Duration;
        // Take leaves out the appended graph point, whose Duration is not a real measurement; the
        // seed ListOfMeasures[0] is a real measure whenever at least one exists.
        foreach (var measure in ListOfMeasures.Take(ListOfMeasures.Count - 1))
        {
            if (measure.Duration < minimalDuration)
            {
                minimalDuration = measure.Duration;
            }
        }

        var minimalTimeSpan = TimeSpan.FromSeconds(minimalDuration);
        MinimalMeasureDuration =
            $"{minimalTimeSpan.Hours:D2}h:{minimalTimeSpan.Minutes:D2}m:{minimalTimeSpan.Seconds:D2}s";

        MeasureColor = _measureActual.ColorCumulativeDose;

        SetMonthlyDose();
        SetSavedLocalisation();
        GetDefaultComment();
        SelectButtonNoThunderstorm();
        // The tag list starts empty; AddTag fills it and CompleteMeasureInList appends generated
        // tags at save time.
        Taglist = [];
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

    /// <summary>
    /// Excludes the closing graph point appended by AddMeasureToGraph.
    /// </summary>
    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    public string MinimalMeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public bool IsVisibleBadgeCosmicOnAir => _measureActual.IsCosmicOnAirMeasure;
    public bool IsVisibleBadgeOpenRadiation => !_measureActual.IsCosmicOnAirMeasure;

    public string MeasureEnvironment
    {
        get
        {
            if (!_measureActual.IsCosmicOnAirMeasure)
                return AppRes.CosmicOnAirSummaryPage_Info_Ground;
            return AppRes.CosmicOnAirSummaryPage_Info_Plane;
        }
    }

    public string MeasureCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item1;

    public string UnityCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item2;

    public string MeasureDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item1;
    public string UnityDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item2;
    public string MeasureCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item1;

    public string UnityCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item2;

    /// <summary>
    /// Turns the average dose rate into a monthly dose through MeasureComputer and splits the
    /// formatted value from its unit. The visibility flag is notified here because it has no setter
    /// to raise the event.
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
    /// Hides the monthly estimate when the measured cumulative dose is above 100000 in the unit
    /// stored on the measure.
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
    /// Maps the cumulative-dose colour to a regulation-area title; a colour that matches none of
    /// the six constants leaves the title unset.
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

    public bool IsCheckedSaveFlyDoseCheckbox
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool IsCheckedNotSaveDoseCheckbox
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Stores the flight dose only when the user ticked the save checkbox; otherwise it does
    /// nothing.
    /// </summary>
    private void SaveCumulativeDose()
    {
        if (IsCheckedSaveFlyDoseCheckbox)
        {
            var measureComputer = new FlyIntegratedDoseOpenRadiationChartDatas();
            measureComputer.SaveDose(_measureActual); // Save DB
        }
    }


    private bool _isSelectedButtonNoThunderstorm;

    /// <summary>
    /// A selected button takes the "VallatraBlue10" colour from the first merged resource
    /// dictionary; an unselected one is white.
    /// </summary>
    public Color ButtonNoThunderstormColor =>
        (_isSelectedButtonNoThunderstorm) ? Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] as Color : Colors.White;

    /// <summary>
    /// Keeps the two thunderstorm buttons mutually exclusive and notifies both colours, since both
    /// are computed from the private flags.
    /// </summary>
    public void SelectButtonNoThunderstorm()
    {
        _isSelectedButtonNoThunderstorm = true;
        _isSelectedButtonThunderstorm = false;
        OnPropertyChanged(nameof(ButtonNoThunderstormColor));
        OnPropertyChanged(nameof(ButtonThunderstormColor));
    }

    private bool _isSelectedButtonThunderstorm;

    public Color ButtonThunderstormColor =>
        (_isSelectedButtonThunderstorm) ? Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] as Color : Colors.White;

    public void SelectButtonThunderstorm()
    {
        _isSelectedButtonNoThunderstorm = false;
        _isSelectedButtonThunderstorm = true;
        OnPropertyChanged(nameof(ButtonNoThunderstormColor));
        OnPropertyChanged(nameof(ButtonThunderstormColor));
    }

    public string DepartureAirport
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string ArrivalAirport
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public double LatitudeEntry
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    public double LongitudeEntry
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    /// <summary>
    /// Pre-fills the location with the values SaveLocation last wrote to the first settings row.
    /// </summary>
    private void SetSavedLocalisation()
    {
        var settings = new MeasureSettings().SelectFirst();
        LatitudeEntry = settings.LastLatitude;
        LongitudeEntry = settings.LastLongitude;
    }

    private void SaveLocation()
    {
        var settings = new MeasureSettings().SelectFirst();
        settings.LastLatitude = LatitudeEntry;
        settings.LastLongitude = LongitudeEntry;
        settings.Update();
    }

    public string MeasureComment
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    private void GetDefaultComment()
    {
        // The default comment comes from the first settings row returned by Select().
        MeasureComment = new MeasureSettings().Select()[0].Comment;
    }

    public ObservableCollection<string> Taglist
    {
        get => GetValue<ObservableCollection<string>>();
        set => SetValue(value);
    }

    public string TagsEntryValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Ignores empty input, puts the newest tag at the front and clears the entry for the next one.
    /// </summary>
    public void AddTag()
    {
        if (string.IsNullOrEmpty(TagsEntryValue) == false)
        {
            Taglist.Insert(0, TagsEntryValue);
            TagsEntryValue = "";
        }
    }

    /// <summary>
    /// Has no change notification of its own, so every change must be followed by UpdateButtonSave.
    /// </summary>
    public bool IsEnableButtonSave { get; private set; }

    public double ButtonSaveOpacity
    {
        get
        {
            if (IsEnableButtonSave == false)
                return 0.5;
            return 1;
        }
    }

    public void UpdateButtonSave()
    {
        OnPropertyChanged(nameof(IsEnableButtonSave));
        OnPropertyChanged(nameof(ButtonSaveOpacity));
    }

    /// <summary>
    /// Copies the form fields onto the serial measure and prefixes the comment with the title:
    /// title "Flight A" and comment "window seat" give "Flight A, window seat". The thunderstorm
    /// flag comes from the button selection and stays false unless SelectButtonThunderstorm was
    /// called.
    /// </summary>
    public void CompleteMeasure()
    {
        _measureActual.Title = MeasureTitle;
        _measureActual.FlightNumber = FlyNumber;
        _measureActual.DepartureAirport = DepartureAirport;
        _measureActual.ArrivalAirport = ArrivalAirport;
        _measureActual.ThunderstormDuringFlight = _isSelectedButtonThunderstorm;
        _measureActual.Comment = MeasureTitle + ", " + MeasureComment;
    }

    /// <summary>
    /// Stamps the entered location on every list item, the graph point included. It then appends a
    /// series tag plus departure and arrival tags, and stores all tags on the serial measure joined
    /// with ";".
    /// </summary>
    private void CompleteMeasureInList()
    {
        foreach (var measure in ListOfMeasures)
        {
            measure.Latitude = LatitudeEntry;
            measure.Longitude = LongitudeEntry;
        }

        // The default GUID text is 32 hex digits plus four dashes; after the dashes are removed,
        // the last 18 characters become the series id suffix.
        var guid = Guid.NewGuid().ToString().Replace("-", "");
        var lastEightChar = guid.Substring(guid.Length - 18);
        var uniqueIdSerie = "serie_" + lastEightChar;

        Taglist.Add(uniqueIdSerie);
        Taglist.Add(AppRes.CosmicOnAirSummaryPage_Tag_Departure + DepartureAirport);
        Taglist.Add(AppRes.CosmicOnAirSummaryPage_Tag_Arrival + ArrivalAirport);
        _measureActual.ListOfTags = string.Join(";", Taglist);
    }

    /// <summary>
    /// Disables the save button while it runs and re-enables it at the end, whichever branch is
    /// taken. A missing title is reported before missing flight information.
    /// </summary>
    public async Task VerifySaveMeasure(CosmicOnAirSummaryPageViewModelDesktop viewModel)
    {
        IsEnableButtonSave = false;
        UpdateButtonSave();

        if (string.IsNullOrEmpty(MeasureTitle))
        {
            await Toast.Make(AppRes.CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle, ToastDuration.Long, 14)
                .Show();
        }
        else if (string.IsNullOrEmpty(FlyNumber)
                 || string.IsNullOrEmpty(DepartureAirport)
                 || string.IsNullOrEmpty(ArrivalAirport))
        {
            await Toast.Make(AppRes.CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded,
                    ToastDuration.Long, 14)
                .Show();
        }
        else
        {
            CompleteMeasure();
            // An exact 0/0 pair counts as no location entered, so the measure and the given view
            // model go to the dialog and nothing is saved here.
            if (LatitudeEntry == 0 && LongitudeEntry == 0)
            {
                AlertLatitudeLongitudeDialogViewModelDesktop.Instance.OpenDialog(_measureActual, viewModel);
            }
            else
            {
                await SaveMeasure(_measureActual); // Save DB
            }
        }

        IsEnableButtonSave = true;
        UpdateButtonSave();
    }

    /// <summary>
    /// Order matters: the tags must be on the serial measure before Insert, and the serial measure
    /// is inserted before its children, which copy its Index afterwards.
    /// </summary>
    public async Task SaveMeasure(OpenRadiationSerialMeasure openRadiationSerialMeasure)
    {
        CompleteMeasureInList();
        _measureActual.Insert(); // insert serial measure

        // insert individual measures
        for (int i = 0; i < ListOfMeasures.Count - 1; i++)
        {
            ListOfMeasures[i].OpenRadiationSerialMeasureIndex = _measureActual.Index;
            ListOfMeasures[i].Insert();
        }

        SaveCumulativeDose();

        // Test if AutoSendMeasure is true
        var openRadiationAccount = new OpenRadiationAccount().Select()[0];
        if (openRadiationAccount.IsAutomaticSendEnable)
        {
            if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(openRadiationAccount.Username, openRadiationAccount.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
            {
                _measureActual.IsSend = true;
                _measureActual.Update();
            }
        }

        // The saved location then pre-fills the next summary page.
        SaveLocation();

        // update the list of measures and go back to MeasuresPage
        MeasuresPageViewModelDesktop.Instance.GetMeasures();
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }

    #endregion
}
