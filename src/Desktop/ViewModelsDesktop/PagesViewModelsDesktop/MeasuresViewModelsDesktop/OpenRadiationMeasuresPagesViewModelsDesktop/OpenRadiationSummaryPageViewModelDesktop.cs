/*
 * View model for the summary page shown after a serial OpenRadiation measurement; it collects
 * title, location, environment, height, rain, comment and tags, then saves the series. The
 * constructor appends a zero-dose closing point to the shared list, so every member that works on
 * real points uses Count - 1 to skip that last entry. Values kept through GetValue/SetValue notify
 * the page themselves, while plain fields such as the button flags need explicit OnPropertyChanged
 * calls. VerifySaveMeasure checks the title and fills the measure through CompleteMeasure. It then
 * either asks for coordinates via the alert dialog or calls SaveMeasure to store the series,
 * optionally send it, and leave the page.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;
using Application = Microsoft.Maui.Controls.Application;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

public class OpenRadiationSummaryPageViewModelDesktop : BaseViewModel
{
    /// <summary>
    /// Serial measure being summarized; the environment buttons and CompleteMeasure write the
    /// user's choices into it, and SaveMeasure inserts it.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;
    private bool _isSelectedCountryButton;
    private bool _isSelectedCityButton;
    private bool _isSelectedInsideButton;
    private bool _isSelectedOnRoadButton;
    private bool _isSelectedOnGroundButton;
    private bool _isSelectedRainButton;

    /// <summary>
    /// The list is kept by reference and changed in place, so the caller's collection also gains
    /// the closing point; it must hold at least one point, since AddMeasureToGraph reads Last() and
    /// SetDatas reads index 0.
    /// </summary>
    public OpenRadiationSummaryPageViewModelDesktop(OpenRadiationSerialMeasure measure,
        ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        _measureActual = measure;
        ListOfMeasures = listOfMeasures;
        // Must run before SetDatas, because SetDatas and later members assume the last list entry
        // is the added closing point and leave it out.
        AddMeasureToGraph();
        SetDatas();

        // The page opens with the "do not save" box checked and the ground-dose box cleared; only
        // IsCheckedSaveGroundDoseCheckbox is read when saving.
        IsCheckedNotSaveDoseCheckbox = true;
        IsCheckedSaveGroundDoseCheckbox = false;
    }
    
    public string MeasureTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Appends an entry with dose rate 0 at the moment the last real point ended, at the same
    /// altitude. Example: a last point starting at 10:00:00 with Duration 30 gives a new entry at
    /// 10:00:30.
    /// </summary>
    private void AddMeasureToGraph()
    {
        var lastMeasureBeforeManualStop = new OpenRadiationMeasure
        {
            Altitude = ListOfMeasures.Last().Altitude,
            AverageDoseRate = 0,
            StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration)
        };

        ListOfMeasures.Add(lastMeasureBeforeManualStop);
    }
    
    private void SetDatas()
    {
        //ici la durée de la mesure
        var measureDuration = TimeSpan.FromSeconds(_measureActual.Duration);
        // TimeSpan.Hours is only the 0–23 hour part, so days do not appear in this text; e.g.
        // Duration 3725 s gives 01h:02m:05s.
        MeasureDuration = $"{measureDuration.Hours:D2}h:{measureDuration.Minutes:D2}m:{measureDuration.Seconds:D2}s";

        //set de la durée de la plus petite mesure
        var minimalDuration = ListOfMeasures[0].Duration;
        // Starts from the first point and scans every real point, skipping the closing entry,
        // which was added without a Duration; e.g. durations 10, 5, 8 give 5.
        foreach (var measure in ListOfMeasures.Take(ListOfMeasures.Count - 1).Where(m => m.Duration < minimalDuration))
        {
            minimalDuration = measure.Duration;
        }

        var minimalMeasureDuration = TimeSpan.FromSeconds(minimalDuration);
        MinimalMeasureDuration =
            $"{minimalMeasureDuration.Hours:D2}h:{minimalMeasureDuration.Minutes:D2}m:{minimalMeasureDuration.Seconds:D2}s";
        // MeasureColor must be set before SetMeasureAreaTitle, which picks the title by comparing
        // it with the CumulativeDoseColor constants.
        MeasureColor = _measureActual.ColorCumulativeDose;

        SetMonthlyDose();
        SetMeasureAreaTitle();

        // Defaults are on the ground (height 0) and no rain; no environment button is selected, so
        // the measure's MeasureEnvironment keeps whatever value it already had.
        SelectOnGroundButton();
        SelectNoRainButton();

        SetSavedLocalisation();

        GetDefaultComment();

        // Tags start empty on every new summary; CompleteMeasure later appends the generated
        // series tag.
        Taglist = new ObservableCollection<string>();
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
    /// Excludes the closing entry added by the constructor.
    /// </summary>
    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    public string MinimalMeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Shows the ground text whenever IsCosmicOnAirMeasure is false and the plane text otherwise.
    /// </summary>
    public string MeasureEnvironment => _measureActual.IsCosmicOnAirMeasure == false ? AppRes.CosmicOnAirSummaryPage_Info_Ground : AppRes.CosmicOnAirSummaryPage_Info_Plane;

    /// <summary>
    /// UnityExtension returns a pair of display value (Item1) and unit (Item2); each pair of
    /// properties calls it twice on the same input and takes one part each.
    /// </summary>
    public string MeasureCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item1;

    public string UnityCountRate =>  UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item2;

    public string MeasureDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item1;

    public string UnityDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item2;

    public string MeasureCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item1;

    public string UnityCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item2;

    /// <summary>
    /// Converts the average dose rate into a monthly dose with MeasureComputer and splits it into
    /// value and unit. It raises the visibility notification itself because
    /// IsVisibleMeasureCumulativeDoseInMonth is computed and has no setter.
    /// </summary>
    public void SetMonthlyDose()
    {
        var doseMonth = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(doseMonth).Item1;
        UnityCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(doseMonth).Item2;
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// Compares the measure's total cumulative dose, not the monthly value, against 100000.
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

    private void SetMeasureAreaTitle()
    {
        // Checked in the order white, blue, green, yellow, orange, red; the first match sets the
        // title and returns, and a color matching none leaves MeasureAreaTitle unchanged.
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
            return;
        }

        if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
            return;
        }

        if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
            return;
        }

        if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
            return;
        }

        if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
            return;
        }

        if (MeasureColor == CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
    }
    
    //Gestion de la checkbox
    public bool IsCheckedSaveGroundDoseCheckbox
    {
        // Only this box is read by SaveCumulativeDose; IsCheckedNotSaveDoseCheckbox is bound but
        // not consulted when saving.
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool IsCheckedNotSaveDoseCheckbox
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Writes the series into the ground integrated dose chart data only when the save box is
    /// checked; SaveMeasure calls it after the points are inserted.
    /// </summary>
    private void SaveCumulativeDose()
    {
        if (IsCheckedSaveGroundDoseCheckbox)
        {
            var groundIntegratedDoseOr = new GroundIntegratedDoseOpenRadiationChartDatas();
            groundIntegratedDoseOr.SaveDose(_measureActual);
        }
    }

    //Gestion de la localisation et du temps
    public double LatitudeEntry
    {
        // Pre-filled from the settings row; the exact pair 0,0 makes VerifySaveMeasure open the
        // coordinate alert instead of saving.
        get => GetValue<double>();
        set => SetValue(value);
    }

    public double LongitudeEntry
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    /// <summary>
    /// Reads the first MeasureSettings row, so the page starts at the coordinates last stored
    /// there, which SaveLocation updates after each save.
    /// </summary>
    private void SetSavedLocalisation()
    {
        var settings = new MeasureSettings().SelectFirst();

        LatitudeEntry = settings.LastLatitude;
        LongitudeEntry = settings.LastLongitude;
    }

    /// <summary>
    /// Writes the entered coordinates back into that same first settings row, so the next summary
    /// page opens with them.
    /// </summary>
    private void SaveLocation()
    {
        var settings = new MeasureSettings().SelectFirst();

        settings.LastLatitude = LatitudeEntry;
        settings.LastLongitude = LongitudeEntry;

        settings.Update();
    }

    //Environnement de la mesure
    public void UnselectAllButtons()
    {
        // Clears the four environment flags and notifies all four backgrounds; each environment
        // Select method calls this first, so at most one environment is highlighted. The measure's
        // MeasureEnvironment is not cleared here.
        _isSelectedCountryButton = false;

        _isSelectedCityButton = false;

        _isSelectedInsideButton = false;

        _isSelectedOnRoadButton = false;

        OnPropertyChanged(nameof(ButtonCountryBackground));
        OnPropertyChanged(nameof(ButtonCityBackground));
        OnPropertyChanged(nameof(ButtonInsideBackground));
        OnPropertyChanged(nameof(ButtonOnRoadBackground));
    }

    /// <summary>
    /// Selected buttons use the VallatraBlue10 color from the first merged resource dictionary of
    /// the running application, and unselected ones are white; every background property below uses
    /// the same lookup.
    /// </summary>
    public Color ButtonCountryBackground 
        => _isSelectedCountryButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White;

    public void SelectCountryButton()
    {
        UnselectAllButtons();
        _isSelectedCountryButton = true;
        OnPropertyChanged(nameof(ButtonCountryBackground));
        // Each environment button writes its own fixed value onto the measure as soon as it is
        // pressed, not in CompleteMeasure.
        _measureActual.MeasureEnvironment = "countryside";
    }

    public Color ButtonCityBackground
        => _isSelectedCityButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White;

    public void SelectCityButton()
    {
        UnselectAllButtons();
        _isSelectedCityButton = true;
        OnPropertyChanged(nameof(ButtonCityBackground));
        _measureActual.MeasureEnvironment = "city";
    }

    public Color ButtonInsideBackground
        => _isSelectedInsideButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White;

    public void SelectInsideButton()
    {
        UnselectAllButtons();
        _isSelectedInsideButton = true;
        OnPropertyChanged(nameof(ButtonInsideBackground));
        _measureActual.MeasureEnvironment = "inside";
    }

    public Color ButtonOnRoadBackground
        => _isSelectedOnRoadButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White;

    public void SelectOnRoadButton()
    {
        UnselectAllButtons();
        _isSelectedOnRoadButton = true;
        OnPropertyChanged(nameof(ButtonOnRoadBackground));
        _measureActual.MeasureEnvironment = "ontheroad";
    }

    //Positionnements
    public Color ButtonOnGroundBackground 
        => _isSelectedOnGroundButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White;


    /// <summary>
    /// On-ground and at-one-meter share the single _isSelectedOnGroundButton flag, so exactly one
    /// of the two is highlighted; CompleteMeasure turns the flag into MeasurementHeight 0 or 1.
    /// </summary>
    public Color ButtonAtOneMeterBackground
        => _isSelectedOnGroundButton ? Colors.White : (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]!;


    public void SelectOnGroundButton()
    {
        _isSelectedOnGroundButton = true;

        OnPropertyChanged(nameof(ButtonOnGroundBackground));
        OnPropertyChanged(nameof(ButtonAtOneMeterBackground));
    }

    public void SelectAtOneMeterButton()
    {
        _isSelectedOnGroundButton = false;

        OnPropertyChanged(nameof(ButtonOnGroundBackground));
        OnPropertyChanged(nameof(ButtonAtOneMeterBackground));
    }

    //Conditions de la mesure
    public Color ButtonRainBackground
        => _isSelectedRainButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White;

    /// <summary>
    /// Rain and no-rain share _isSelectedRainButton in the same way; CompleteMeasure copies the
    /// flag into IsRainingDuringMeasurement.
    /// </summary>
    public Color ButtonNoRainBackground 
        => _isSelectedRainButton ? Colors.White : (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]!;

    public void SelectRainButton()
    {
        _isSelectedRainButton = true;


        OnPropertyChanged(nameof(ButtonRainBackground));
        OnPropertyChanged(nameof(ButtonNoRainBackground));
    }

    public void SelectNoRainButton()
    {
        _isSelectedRainButton = false;

        OnPropertyChanged(nameof(ButtonRainBackground));
        OnPropertyChanged(nameof(ButtonNoRainBackground));
    }

    
    //Gestion du commentaire et des tags
    public string MeasureComment
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    private void GetDefaultComment()
    {
        // Takes the comment of the first MeasureSettings row as the starting text, so at least one
        // settings row must exist.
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

    public void AddTag()
    {
        // Null or empty entries are ignored; any other text, including duplicates or whitespace,
        // is inserted at the top and the entry box is cleared.
        if (!string.IsNullOrEmpty(TagsEntryValue))
        {
            Taglist.Insert(0, TagsEntryValue);
            TagsEntryValue = "";
        }
    }

    //Gestion du bouton Save
    public bool IsEnableButtonSave { get; private set; }

    /// <summary>
    /// IsEnableButtonSave is a plain auto-property, not stored through SetValue, so changes reach
    /// the page only through UpdateButtonSave. That method also refreshes this derived opacity,
    /// which is 0.5 when disabled and 1 when enabled.
    /// </summary>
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

    //Gestion des mesures
    public void CompleteMeasure()
    {
        // Copies the entered coordinates onto every real point, then fills the measure; the stored
        // comment is the title and comment joined by ", ", e.g. "Park" and "sunny" give "Park,
        // sunny".
        CompleteMeasuresInList();
        _measureActual.Title = MeasureTitle;
        _measureActual.IsRainingDuringMeasurement = _isSelectedRainButton;
        _measureActual.MeasurementHeight = _isSelectedOnGroundButton ? 0 : 1;
        _measureActual.Comment = MeasureTitle + ", " + MeasureComment;
        // A GUID without dashes is 32 hex characters and the last 18 are kept, giving "serie_"
        // plus 18 hex digits. The tag goes after any user tags, and all are stored as one
        // ";"-joined string, e.g. tags b, a give "b;a;serie_…".
        var tmpStr = Guid.NewGuid().ToString().Replace("-", "");
        var tmpIs = "serie_" + tmpStr[^18..];
        Taglist.Add(tmpIs);
        _measureActual.ListOfTags = string.Join(";", Taglist);
    }

    private void CompleteMeasuresInList()
    {
        // Stops before the last entry, so the closing entry added in the constructor gets no
        // coordinates.
        for (var i = 0; i < ListOfMeasures.Count - 1; i++)
        {
            ListOfMeasures[i].Latitude = LatitudeEntry;
            ListOfMeasures[i].Longitude = LongitudeEntry;
        }
    }

    //Verification de la sauvegarde d'une mesure
    public async Task VerifySaveMeasure(OpenRadiationSummaryPageViewModelDesktop vm)
    {
        // The save button is disabled and dimmed for the whole check and restored at the end,
        // whichever branch runs.
        IsEnableButtonSave = false;
        UpdateButtonSave();

        // Without a title only a toast is shown; nothing is completed or saved.
        if (string.IsNullOrEmpty(MeasureTitle))
        {
            var toast = Toast.Make(AppRes.CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle, ToastDuration.Long);
            await toast.Show();
        }
        else
        {
            // CompleteMeasure runs before the coordinate check, so the measure and points are
            // already filled when the alert dialog receives them.
            CompleteMeasure();

            // Only the exact pair 0,0 counts as missing; e.g. latitude 0 with longitude 5 is saved
            // directly. In the 0,0 case the vm argument is handed to the dialog and SaveMeasure is
            // not called here.
            if (LatitudeEntry == 0 && LongitudeEntry == 0)
            {
                AlertLatitudeLongitudeDialogViewModelDesktop.Instance.OpenDialog(_measureActual, vm);
            }
            else
            {
                await SaveMeasure(_measureActual);
            }
        }

        IsEnableButtonSave = true;
        UpdateButtonSave();
    }

    public async Task SaveMeasure(OpenRadiationSerialMeasure  openRadiationSerialMeasure)
    {
        // The series is inserted first so its Index is available to the points that reference it.
        openRadiationSerialMeasure.Insert();

        // Inserts only the real points; the closing entry added in the constructor is neither
        // stored nor sent.
        for (var i = 0; i < ListOfMeasures.Count - 1; i++)
        {
            ListOfMeasures[i].OpenRadiationSerialMeasureIndex = openRadiationSerialMeasure.Index;
            ListOfMeasures[i].Insert();
        }

        SaveCumulativeDose();

        // Uses the first OpenRadiation account row and sends only when automatic send is enabled;
        // IsSend is set and stored only when the send call returns true.
        var openradiationAccount = new OpenRadiationAccount().Select()[0];

        if (openradiationAccount.IsAutomaticSendEnable)
        {
            if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(openradiationAccount.Username, openradiationAccount.Password, openRadiationSerialMeasure, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
            {
                openRadiationSerialMeasure.IsSend = true;
                openRadiationSerialMeasure.Update();
            }
        }

        // The toast depends on the measure's IsSend, so it appears when this send succeeded or
        // when the flag was already true.
        if (openRadiationSerialMeasure.IsSend)
        {
            var toast = Toast.Make(AppRes.OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent, ToastDuration.Long);
            await toast.Show();
        }

        // After storing, the coordinates are kept for the next measure, the measures list is
        // reloaded and the main view switches to the measures page, leaving this summary.
        SaveLocation();
        MeasuresPageViewModelDesktop.Instance.GetMeasures(0);
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }
}
