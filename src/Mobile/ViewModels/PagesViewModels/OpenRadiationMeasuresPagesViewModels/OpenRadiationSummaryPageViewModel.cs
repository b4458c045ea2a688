using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Sensors.OpenRadiation;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Utils.Units;
using VeldeLia.Datas.Graphs;
using System.Threading.Tasks;
using VeldeLia.Datas;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesViewModels;

/// <summary>
/// Classe du ViewModel de la page de résumé d'une mesure
/// </summary>
public class OpenRadiationSummaryPageViewModel : BaseViewModel
{
    /// <summary>
    /// Série de mesure ouvert de rayonnement produite par le capteur OpenRadiation
    /// </summary>
    readonly OpenRadiationSerialMeasure _measureActual;

    /// <summary>
    /// Indique si le bouton 'Campagne' est selectionné
    /// </summary>
    bool _isSelectedCountryButton;

    /// <summary>
    /// Indique si le bouton 'Ville' est selectionné
    /// </summary>
    bool _isSelectedCityButton;

    /// <summary>
    /// Indique si le bouton 'à l'intérieur' est selectionné
    /// </summary>
    bool _isSelectedInsideButton;

    /// <summary>
    /// Indique si le bouton 'sur la route' est selectionné
    /// </summary>
    bool _isSelectedOnRoadButton;

    /// <summary>
    /// Indique si le bouton 'au sol' est selectionné
    /// </summary>
    bool _isSelectedOnGroundButton;

    /// <summary>
    /// Indique si le bouton 'pluie' est selectionnés
    /// </summary>
    bool _isSelectedRainButton;


    /// <summary>
    /// Constructeur de la page de résumé d'une mesure
    /// </summary>
    /// <param name="measure">L'ensemble des mesures brutes d'une série de mesure</param>
    public OpenRadiationSummaryPageViewModel(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        // ListOfMeasures holds the caller's collection itself. The padding entry appended below is
        // therefore visible to the caller too.
        _measureActual = measure;
        ListOfMeasures = listOfMeasures;

        // Needs at least one measure, since AddMeasureToGraph reads Last(). It must run before
        // SetDatas, which skips the last entry as padding.
        AddMeasureToGraph();
        SetDatas();

        // Save starts enabled. IsEnableButtonSave raises no notification itself, so
        // UpdateButtonSave follows.
        IsEnableButtonSave = true;

        // By default the dose is not saved to either professional or other doses.
        IsCheckedSaveProfessionalDoseCheckbox = false;
        IsCheckedSaveOtherDoseCheckbox = false;
        IsCheckedNotSaveDoseCheckbox = true;

        UpdateButtonSave();
    }

    #region Elements liés à la vue

    /// <summary>
    /// Titre de la mesure effectuée
    /// </summary>
    public string MeasureTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Ajoute une mesure fictive d'une seconde pour tracer proprement le graphe
    /// </summary>
    void AddMeasureToGraph()
    {
        // Zero dose rate point placed at the end time of the last measure. For example, a start of
        // 10:00:00 with Duration 60 adds a point at 10:01:00 at the same altitude.
        var savedMeasure = new OpenRadiationMeasure
        {
            Altitude = ListOfMeasures.Last().Altitude,
            AverageDoseRate = 0,
            StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration),
        };

        ListOfMeasures.Add(savedMeasure);
    }

    /// <summary>
    ///  Met a jour les donnees de la vue
    /// </summary>
    void SetDatas()
    {
        TimeSpan ts = TimeSpan.FromSeconds(_measureActual.Duration);

        // Only the Hours, Minutes and Seconds components are printed. For example, 3725 s gives
        // "01h:02m:05s".
        MeasureDuration = $"{ts.Hours:D2}h:{ts.Minutes:D2}m:{ts.Seconds:D2}s";

        // Seeded from the first real measure.
        int minimalDuration = ListOfMeasures[0].Duration;
        // The Where predicate is evaluated lazily against the current minimalDuration, so only
        // strictly smaller durations get through. Durations 60, 30, 45 yield just 30. The padding
        // entry is excluded by Take.
        foreach (var measure in ListOfMeasures.Take(ListOfMeasures.Count - 1).Where(m => m.Duration < minimalDuration))
        {
            minimalDuration = measure.Duration;
        }
        ts = TimeSpan.FromSeconds(minimalDuration);
        MinimalMeasureDuration = $"{ts.Hours:D2}h:{ts.Minutes:D2}m:{ts.Seconds:D2}s";

        // Must be set before SetMeasureAreaTitle, which reads MeasureColor.
        MeasureColor = _measureActual.ColorCumulativeDose;

        SetMonthlyDose();
        SetMeasureAreaTitle();

        // Defaults are "on ground" and "no rain". CompleteMeasure stores height 0 and no rain
        // unless the user changes them.
        SelectOnGroundButton();
        SelectNoRainButton();

        // The default comment is read from the first MeasureSettings row.
        GetDefaultComment();

        // Tags start empty. CompleteMeasure appends the series tag to this list.
        Taglist = new ObservableCollection<string>();
    }

    /// <summary>
    /// Liste de l'ensemble des mesures de radioactivité ouvert leurs heures de début, la durée, position et la dose et le débit de dose pondéré correspondants
    /// </summary>
    public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get; set; }

    /// <summary>
    /// Nom du détecteur ayant effectué la mesure pour la vue
    /// </summary>
    public string MeasureSensor => _measureActual.SensorName;

    /// <summary>
    /// Donnée de la date de debut de la mesure traduite pour la vue
    /// </summary>
    public string MeasureStartDate => _measureActual.StartDate.ToString("dd MMMM ");

    /// <summary>
    /// Donnée de l'heure de début de la mesure traduite pour la vue
    /// </summary>
    public string MeasureStartHour => _measureActual.StartDate.ToString("HH:mm:ss");

    /// <summary>
    /// Dnnée de la durée de la mesure pour la vue
    /// </summary>
    public string MeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Donnée du nombre de mesures brute perçu au cours de la mesure pour la vue
    /// </summary>
    public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

    /// <summary>
    /// Donnée de la durée minimale entre deux mesures pour la vue
    /// </summary>
    public string MinimalMeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Donnée de l'environnement de la mesure pour la vue
    /// </summary>
    public string MeasureEnvironment
    {
        get
        {
            if (!_measureActual.IsCosmicOnAirMeasure)
                return AppRes.CosmicOnAirSummaryPage_Info_Ground;
            else
                return AppRes.CosmicOnAirSummaryPage_Info_Plane;
        }
    }

    /// <summary>
    /// Donnée du coup par seconde moyen
    /// </summary>
    public string MeasureCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item1;

    /// <summary>
    /// Donnée de l'unité de comptage
    /// </summary>
    public string UnityCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item2;

    /// <summary>
    /// Donnée du débit de dose moyen de la mesure
    /// </summary>
    public string MeasureDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;

    /// <summary>
    /// Donnée de l'unité du débit de dose
    /// </summary>
    public string UnityDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;

    /// <summary>
    /// Donnée de la dose cumulée totale
    /// </summary>
    public string MeasureCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;

    /// <summary>
    /// Donnée de l'unité de la dose cumulée
    /// </summary>
    public string UnityCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;

    /// <summary>
    /// Calcule la dose monthly à l'aide du débit de dose moyen 
    /// </summary>
    public void SetMonthlyDose()
    {
        double calculatedMonthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = calculatedMonthlyDose.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDoseInMonth = calculatedMonthlyDose.SetCumulativeDoseUnity().Item2;

        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// Indique si la dose monthly est affichée, c'est-à-dire si la dose cumulée ne dépasse pas 100000
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth
    {
        // The threshold is compared with the total cumulative dose, not with the monthly value.
        get => _measureActual.CumulativeDose <= 100000;
    }

    /// <summary>
    /// Donnée de la dose monthly
    /// </summary>
    public string MeasureCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Donnée de l'unité de la dose monthly
    /// </summary>
    public string UnityCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Donnée du ratio de valeur pour la barre de progression
    /// </summary>
    public double ProgressBarValue => _measureActual.DoseBarProgress;

    /// <summary>
    /// Donnée de la couleur lié a la vue
    /// </summary>
    public string MeasureColor
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Donnée du titre associé a la couleur pour la vue
    /// </summary>
    public string MeasureAreaTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Définit le titre de la zone de mesure a partir de la couleur de la mesure
    /// </summary>
    void SetMeasureAreaTitle()
    {
        // The first matching color wins. Any unlisted color leaves MeasureAreaTitle unchanged.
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
            return;
        }
    }

    /// <summary>
    /// Indique si le checkbox 'Sauvegarder dans les doses professionnelles' est selectionné
    /// </summary>
    public bool IsCheckedSaveProfessionalDoseCheckbox
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Indique si le checkbox 'Sauvegarder dans les autres doses' est selectionné
    /// </summary>
    public bool IsCheckedSaveOtherDoseCheckbox
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Indique si le checkbox 'Ne pas sauvegarder dans les doses' est selectionné
    /// </summary>
    public bool IsCheckedNotSaveDoseCheckbox
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Enregistre la dose cumulée selon la sauvegarde (pro ou autre) sélectionnée
    /// </summary>
    void SaveCumulativeDose()
    {
        // The two checkboxes are checked independently, so both saves can happen. The return value
        // of SaveDose is discarded.
        if (IsCheckedSaveProfessionalDoseCheckbox)
        {
            _ = new ProfessionalIntegratedDoseOpenRadiationChartDatas().SaveDose(_measureActual);
        }

        if (IsCheckedSaveOtherDoseCheckbox)
        {
            _ = new OtherIntegratedDoseOpenRadiationChartDatas().SaveDose(_measureActual);
        }
    }

    /// <summary>
    /// Indique que l'on déselectionne tous les boutons de l'UI sur l'environnement
    /// </summary>
    public void UnselectAllButtons()
    {
        // Only clears the four environment buttons. The ground/one-meter and rain/no-rain pairs
        // are untouched, and MeasureEnvironment keeps its last value.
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
    /// Retourne la couleur du background du boutton 'campagne'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'campagne'</returns>
    public Color ButtonCountryBackground
    {
        get
        {
            // The highlight color is read from the first merged resource dictionary under the key
            // "VallatraBlue10". Unselected buttons are white.
            return _isSelectedCountryButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
        }
    }

    /// <summary>
    /// Sélectionne le bouton 'campagne' et définit l'environnement de la mesure
    /// </summary>
    public void SelectCountryButton()
    {
        // Clearing first keeps exactly one environment button highlighted. The chosen value is
        // written straight onto the measure.
        UnselectAllButtons();
        _isSelectedCountryButton = true;
        OnPropertyChanged(nameof(ButtonCountryBackground));
        _measureActual.MeasureEnvironment = "countryside";
    }

    /// <summary>
    ///  Retourne la couleur du background du boutton 'ville'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'ville'</returns>
    public Color ButtonCityBackground
    {
        get
        {
            return _isSelectedCityButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
        }
    }

    /// <summary>
    /// Sélectionne le bouton 'ville' et définit l'environnement de la mesure
    /// </summary>
    public void SelectCityButton()
    {
        UnselectAllButtons();
        _isSelectedCityButton = true;
        OnPropertyChanged(nameof(ButtonCityBackground));
        _measureActual.MeasureEnvironment = "city";
    }

    /// <summary>
    ///  Retourne la couleur du background du boutton 'à l'intérieur'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'à l'intérieur'</returns>
    public Color ButtonInsideBackground
    {
        get
        {
            return _isSelectedInsideButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
        }
    }

    /// <summary>
    /// Sélectionne le bouton 'à l'intérieur' et définit l'environnement de la mesure
    /// </summary>
    public void SelectInsideButton()
    {
        UnselectAllButtons();
        _isSelectedInsideButton = true;
        OnPropertyChanged(nameof(ButtonInsideBackground));
        _measureActual.MeasureEnvironment = "inside";
    }

    /// <summary>
    /// Retourne la couleur du background du boutton 'sur la route'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'sur la route'</returns>
    public Color ButtonOnRoadBackground
    {
        get
        {
            return _isSelectedOnRoadButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
        }
    }

    /// <summary>
    /// Sélectionne le bouton 'sur la route' et définit l'environnement de la mesure
    /// </summary>
    public void SelectOnRoadButton()
    {
        UnselectAllButtons();
        _isSelectedOnRoadButton = true;
        OnPropertyChanged(nameof(ButtonOnRoadBackground));
        _measureActual.MeasureEnvironment = "ontheroad";
    }

    /// <summary>
    /// Retourne la couleur du background du boutton 'au sol'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'au sol'</returns>
    public Color ButtonOnGroundBackground
    {
        get
        {
            return _isSelectedOnGroundButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
        }
    }

    /// <summary>
    /// Retourne la couleur du background du boutton 'à 1m du sol'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'à 1m du sol'</returns>
    public Color ButtonAtOneMeterBackground
    {
        get
        {
            // Inverse of ButtonOnGroundBackground. One flag drives both buttons, so exactly one of
            // the pair is highlighted.
            return _isSelectedOnGroundButton ? Colors.White : (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"];
        }
    }

    /// <summary>
    /// Sélectionne le bouton 'au sol'
    /// </summary>
    public void SelectOnGroundButton()
    {
        // Both backgrounds are raised because they share the same flag.
        _isSelectedOnGroundButton = true;
        OnPropertyChanged(nameof(ButtonOnGroundBackground));
        OnPropertyChanged(nameof(ButtonAtOneMeterBackground));
    }

    /// <summary>
    /// Sélectionne le bouton 'à 1m du sol'
    /// </summary>
    public void SelectAtOneMeterButton()
    {
        _isSelectedOnGroundButton = false;
        OnPropertyChanged(nameof(ButtonOnGroundBackground));
        OnPropertyChanged(nameof(ButtonAtOneMeterBackground));
    }

    /// <summary>
    /// Retourne la couleur du background du boutton 'pluie'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'pluie'</returns>
    public Color ButtonRainBackground
    {
        get
        {
            return _isSelectedRainButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
        }
    }

    /// <summary>
    /// Retourne la couleur du background du boutton 'pas de pluie'
    /// </summary>
    /// <returns>la couleur d'arrière plan du bouton 'pas de pluie'</returns>
    public Color ButtonNoRainBackground
    {
        get
        {
            // Inverse of ButtonRainBackground. Exactly one of the rain pair is highlighted.
            return _isSelectedRainButton ? Colors.White : (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"];
        }
    }

    /// <summary>
    /// Sélectionne le bouton 'pluie'
    /// </summary>
    public void SelectRainButton()
    {
        // Both backgrounds are raised because they share the same flag.
        _isSelectedRainButton = true;
        OnPropertyChanged(nameof(ButtonRainBackground));
        OnPropertyChanged(nameof(ButtonNoRainBackground));
    }

    /// <summary>
    /// Sélectionne le bouton 'pas de pluie'
    /// </summary>
    public void SelectNoRainButton()
    {
        _isSelectedRainButton = false;
        OnPropertyChanged(nameof(ButtonRainBackground));
        OnPropertyChanged(nameof(ButtonNoRainBackground));
    }

    /// <summary>
    /// Commentaire dans l'entry de la vue
    /// </summary>
    public string MeasureComment
    {
        get =>GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Définition du commentaire a partir du commentaire par défaut
    /// </summary>
    void GetDefaultComment()
    {
        MeasureComment = new MeasureSettings().Select()[0].Comment;
    }

    /// <summary>
    /// Liste pour l'ajout de tags a la mesure
    /// </summary>
    public ObservableCollection<string> Taglist
    {
        get => GetValue<ObservableCollection<string>>();
        set => SetValue(value);
    }

    /// <summary>
    /// Valeur du tag entrée dans la vue
    /// </summary>
    public string TagsEntryValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Validation d'ajout d'un mot à la liste de tag d'une mesure
    /// </summary>
    public void AddTag()
    {
        // Null or empty entries are ignored. Duplicates are accepted, and the newest tag goes
        // first.
        if (!string.IsNullOrEmpty(TagsEntryValue))
        {
            Taglist.Insert(0, TagsEntryValue);
            TagsEntryValue = "";
        }
    }

    /// <summary>
    /// Donnée d'état du bouton de sauvegarde de la mesure indiquent s'il doit être actif ou non
    /// </summary>
    public bool IsEnableButtonSave { get; private set; }

    /// <summary>
    /// Donnée de l'opacité du bouton de sauvegarde de la vue indiquant si il sera cliquable ou non selon l'état IsEnableButtonSave
    /// </summary>
    public double ButtonSaveOpacity
    {
        get
        {
            // Fully opaque when enabled, half transparent when disabled.
            return IsEnableButtonSave ? 1 : 0.5;
        }
    }

    /// <summary>
    /// Met a jour l'état du bouton de sauvegarde de la mesure et l'opacité associé dans la vue
    /// </summary>
    public void UpdateButtonSave()
    {
        // Must be called after each change to IsEnableButtonSave, since its setter raises nothing.
        OnPropertyChanged(nameof(IsEnableButtonSave));
        OnPropertyChanged(nameof(ButtonSaveOpacity));
    }

    #endregion

    /// <summary>
    /// Complète la mesure avec l'environnement, la position et autres paramètres selectionnés par l'utilisateur
    /// </summary>
    public void CompleteMeasure()
    {
        // Copies the user's choices onto the measure. Height is 0 on ground and 1 otherwise.
        _measureActual.Title = MeasureTitle;
        _measureActual.IsRainingDuringMeasurement = _isSelectedRainButton;
        _measureActual.MeasurementHeight = _isSelectedOnGroundButton ? 0 : 1;

        // The comment is prefixed with the title. For example, title "Flight" and comment "ok"
        // give "Flight, ok".
        _measureActual.Comment = _measureActual.Title + ", " + MeasureComment;

        // A GUID without dashes is 32 hex characters. The last 18 are kept, so the tag is "serie_"
        // plus 18 characters, 24 in all. Each call appends another such tag.
        string uniqueGuid = Guid.NewGuid().ToString().Replace("-", "");
        string underscoreUniqueGuid = "serie_" + uniqueGuid[^18..];
        Taglist.Add(underscoreUniqueGuid);

        // Stored joined with ';'. TagList in CosmicOnAirMeasureDetailPageViewModel splits on the
        // same character.
        _measureActual.ListOfTags = String.Join(";", Taglist);
    }

    /// <summary>
    /// Sauvegarde la mesure dans la BDD et envoi a OpenRadiation si le param est activé
    /// Ainsi que les mesures brutes associées
    /// </summary>
    public async Task SaveMeasure()
    {
        // Disabled for the duration of the save to block repeated taps. It is re-enabled below on
        // both the missing-title path and the save path.
        IsEnableButtonSave = false;
        UpdateButtonSave();

        // A title is required. Without one, nothing is written.
        if (string.IsNullOrEmpty(MeasureTitle))
        {
            await SnackbarError.Instance.ShowSnackbar(AppRes.CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle);
        }
        else
        {
            // CompleteMeasure must run before Insert so the title, comment and tags are stored
            // with the row.
            CompleteMeasure();
            // The serial measure is inserted first because the raw measures below are linked
            // through its Index.
            _measureActual.Insert();

            // Count - 1 keeps the padding entry out of the database.
            for (int i = 0; i < ListOfMeasures.Count - 1; i++)
            {
                ListOfMeasures[i].OpenRadiationSerialMeasureIndex = _measureActual.Index;
                ListOfMeasures[i].Insert();
            }

            // Runs after the inserts, so the dose is saved only for a stored measure.
            SaveCumulativeDose();

            // The first stored account decides whether sending is automatic and supplies the
            // credentials.
            var openradiationAccount = new OpenRadiationAccount().Select()[0];
            if (openradiationAccount.IsAutomaticSendEnable)
            {
                // Only real measures are sent. The flag is persisted only on success.
                if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(openradiationAccount.Username, openradiationAccount.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
                {
                    _measureActual.IsSend = true;
                    _measureActual.Update();
                }
            }


            // The snackbar reports sending only when IsSend is set.
            if (_measureActual.IsSend)
            {
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent);
            }

            // The measure list is refreshed before this page is popped.
            MeasurePageViewModel.Instance.GetMeasures(0);
            await Shell.Current.Navigation.PopAsync();
        }

        IsEnableButtonSave = true;
        UpdateButtonSave();
    }
}
