/*
 * Backs the desktop summary page shown after an OpenRadiation measurement series, a serial measure
 * plus its list of individual measures. The constructor appends a synthetic end point to
 * ListOfMeasures before computing display values, so every later loop over real measures stops at
 * Count - 1. The page collects a title, tags, comment, coordinates, environment, height, rain and
 * dose-saving choices. VerifySaveMeasure checks the title and runs CompleteMeasure to copy the
 * form into the measures. It then either opens the latitude/longitude alert dialog or calls
 * SaveMeasure, which inserts the series, may upload it and returns to the measures page.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;

namespace VeldeLia.Desktop.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;

public class OpenRadiationSummaryPageDesktopViewModel : VeldeLia.Mobile.ViewModels.BaseViewModel
{
    #region VARIABLES
        /// <summary>
        /// Serial measure being summarised. The display properties read from it, and the
        /// environment buttons and CompleteMeasure write the user's choices into it.
        /// </summary>
        private readonly OpenRadiationSerialMeasure _measureActual;
    #endregion
    #region CONSTRUCTOR
        /// <summary>
        /// The list must hold at least one measure, because AddMeasureToGraph reads Last() and
        /// SetDatas reads index 0. AddMeasureToGraph runs first so that SetDatas' loops can skip
        /// the appended end point.
        /// </summary>
        public OpenRadiationSummaryPageDesktopViewModel(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
        {
            _measureActual = measure;
            ListOfMeasures = listOfMeasures;
            AddMeasureToGraph();
            SetDatas();
            
            // By default the "do not save dose" checkbox is ticked, so SaveCumulativeDose stores
            // nothing unless the user ticks another box.
            IsCheckedNotSaveDoseCheckbox = true;
            IsCheckedSaveProfessionalDoseCheckbox = false;
            IsCheckedSaveOtherDoseCheckbox = false;
        }

        public string MeasureTitle
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
    #endregion
    #region MEASURE GRAPH

        /// <summary>
        /// Appends a closing point with zero dose rate at the end time of the last real measure.
        /// For example, a last measure starting at 10:00:00 with Duration 60 gives an end point at
        /// 10:01:00 at the same altitude. Duration is not set on this point, which is one reason
        /// other code excludes it.
        /// </summary>
        private void AddMeasureToGraph()
        {
            var endGraphMeasure = new OpenRadiationMeasure()
            {
                Altitude = ListOfMeasures.Last().Altitude,
                AverageDoseRate = 0.0,
                StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration),
            };
            
            ListOfMeasures.Add(endGraphMeasure);
        }
        
        private void SetDatas()
        {
            var spanActual = TimeSpan.FromSeconds(_measureActual.Duration);
            MeasureDuration = $"{spanActual.Hours:D2}h:{spanActual.Minutes:D2}m:{spanActual.Seconds:D2}s";
            // Starts from the first measure and lowers the value over every real measure, leaving
            // out the appended end point. For example, durations 60, 30 and 45 give 30, shown as
            // "00h:00m:30s".
            var minimalDuration = ListOfMeasures[0].Duration;
            foreach (var m in ListOfMeasures.Take(ListOfMeasures.Count - 1).Where(m => m.Duration < minimalDuration))
            {
                minimalDuration = m.Duration;
            }
            var span = TimeSpan.FromSeconds(minimalDuration);
            MinimalMeasureDuration = $"{span.Hours:D2}h:{span.Minutes:D2}m:{span.Seconds:D2}s";
            // MeasureColor must be set before SetMeasureAreaTitle, which compares it against the
            // color constants.
            MeasureColor = _measureActual.ColorCumulativeDose;
            SetMonthlyDose();
            SetMeasureAreaTitle();
            SelectOnGroundButton(); //par défaut c'est au sol sélectionné
            SelectNoRainButton(); //par défaut pas de pluie sélectionné
            SetSavedLocalisation();
            GetDefaultComment();
            // Taglist is created here, so AddTag and CompleteMeasure must not run before the
            // constructor finishes.
            Taglist = new ObservableCollection<string>();
        }
        
        /// <summary>
        /// Includes the synthetic end point as its last item. Code that saves, counts or locates
        /// real measures uses only the first Count - 1 items.
        /// </summary>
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
        /// Subtracts the appended end point. For example, three real measures give a list of 4 and
        /// a count of 3.
        /// </summary>
        public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

        public string MinimalMeasureDuration
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string MeasureEnvironment => !_measureActual.IsCosmicOnAirMeasure ?
            AppRes.CosmicOnAirSummaryPage_Info_Ground : AppRes.CosmicOnAirSummaryPage_Info_Plane;
        /// <summary>
        /// The same unit helper is called once for the value text (Item1) and once for the unit
        /// text (Item2). The same pattern is used for the dose-rate and cumulative-dose pairs.
        /// </summary>
        public string MeasureCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item1;
        public string UnityCountRate => _measureActual.AverageCountRate.SetCountRateUnity().Item2;
        public string MeasureDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;
        public string UnityDoseRate => _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;
        public string MeasureCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;
        public string UnityCumulativeDose => _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;
        
        /// <summary>
        /// Projects a monthly dose from the series' average dose rate, splits it into value and
        /// unit text, and raises a change for the visibility flag.
        /// </summary>
        public void SetMonthlyDose()
        {
            var monthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
            MeasureCumulativeDoseInMonth = monthlyDose.SetCumulativeDoseUnity().Item1;
            UnityCumulativeDoseInMonth = monthlyDose.SetCumulativeDoseUnity().Item2;
            OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
        }
        /// <summary>
        /// The monthly dose line is shown only while the series' cumulative dose is at most
        /// 100000.0.
        /// </summary>
        public bool IsVisibleMeasureCumulativeDoseInMonth => _measureActual.CumulativeDose <= 100000.0;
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
        #endregion
    #region MEASURE TITLE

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
        /// Maps the cumulative-dose color to a regulation-area title. If the color matches none of
        /// the six constants, MeasureAreaTitle keeps its previous value.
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
        
        #endregion
    #region CHECKBOX DOSES
        public bool IsCheckedSaveProfessionalDoseCheckbox
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool IsCheckedSaveOtherDoseCheckbox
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
        /// Each ticked checkbox saves the dose to its own chart store, so both can be saved at
        /// once. The "not save" checkbox is not read here.
        /// </summary>
        void SaveCumulativeDose()
        {
            if (IsCheckedSaveProfessionalDoseCheckbox)
                new ProfessionalIntegratedDoseOpenRadiationChartDatas().SaveDose(_measureActual);

            if (IsCheckedSaveOtherDoseCheckbox)
                new OtherIntegratedDoseOpenRadiationChartDatas().SaveDose(_measureActual);
        }
    #endregion
    #region GPS
    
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
        /// Pre-fills the coordinate entries from the first MeasureSettings row, which SaveLocation
        /// updates after each save.
        /// </summary>
        void SetSavedLocalisation()
        {
            var ms = new MeasureSettings().SelectFirst();
            LatitudeEntry = ms.LastLatitude;
            LongitudeEntry = ms.LastLongitude;
        }
        
        /// <summary>
        /// Writes the entered coordinates back to the first MeasureSettings row so the next summary
        /// page starts with them.
        /// </summary>
        void SaveLocation()
        {
            var ms = new MeasureSettings().SelectFirst();
            ms.LastLatitude = LatitudeEntry;
            ms.LastLongitude = LongitudeEntry;
            ms.Update();
        }
    #endregion
    #region MEASURE ENVIRONMENT BUTTONS

        /// <summary>
        /// At most one of these four is true at a time, because every Select method clears all four
        /// first. Until one is chosen, this view model sets no environment on the measure.
        /// </summary>
        private bool _isSelectedCountryButton;
        private bool _isSelectedCityButton;
        private bool _isSelectedInsideButton;
        private bool _isSelectedOnRoadButton;
        
        /// <summary>
        /// Clears every environment flag and refreshes all four backgrounds, since the previously
        /// selected button may be any of them.
        /// </summary>
        public void UnselectAllButtons()
        {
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
        /// A selected button takes the "VallatraBlue10" color from the application's first merged
        /// resource dictionary; an unselected one is white.
        /// </summary>
        public Color ButtonCountryBackground => _isSelectedCountryButton ?
            (Color) App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] :
            Colors.White;

        public void SelectCountryButton()
        {
            UnselectAllButtons();
            _isSelectedCountryButton = true;
            OnPropertyChanged(nameof(ButtonCountryBackground));
            // The environment is stored on the measure as a fixed code string ("countryside",
            // "city", "inside" or "ontheroad").
            _measureActual.MeasureEnvironment = "countryside";
        }

        public Color ButtonCityBackground => _isSelectedCityButton ? 
            (Color)App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : 
            Colors.White;

        public void SelectCityButton()
        {
            UnselectAllButtons();
            _isSelectedCityButton = true;
            OnPropertyChanged(nameof(ButtonCityBackground));
            _measureActual.MeasureEnvironment = "city";
        }
        
        public Color ButtonInsideBackground => _isSelectedInsideButton ? 
            (Color)App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : 
            Colors.White;
        
        public void SelectInsideButton()
        {
            UnselectAllButtons();
            _isSelectedInsideButton = true;
            OnPropertyChanged(nameof(ButtonInsideBackground));
            _measureActual.MeasureEnvironment = "inside";
        }
        
        public Color ButtonOnRoadBackground => _isSelectedOnRoadButton ? 
            (Color)App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : 
            Colors.White;
        
        public void SelectOnRoadButton()
        {
            UnselectAllButtons();
            _isSelectedOnRoadButton = true;
            OnPropertyChanged(nameof(ButtonOnRoadBackground));
            _measureActual.MeasureEnvironment = "ontheroad";
        }

    #endregion
    #region HEIGHT BUTTONS

        /// <summary>
        /// A single flag drives both height buttons, so exactly one appears selected. It is true by
        /// default from SetDatas.
        /// </summary>
        private bool _isSelectedOnGroundButton;

        public Color ButtonOnGroundBackground => _isSelectedOnGroundButton ? 
            (Color) App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : 
            Colors.White;

        public Color ButtonAtOneMeterBackground => _isSelectedOnGroundButton ? 
            Colors.White : 
            (Color) App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"];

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
        #endregion
    #region RAIN BUTTONS

        private bool _isSelectedRainButton;

        public Color ButtonRainBackground => _isSelectedRainButton ? 
            (Color) App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : 
            Colors.White;

        public Color ButtonNoRainBackground => _isSelectedRainButton ? 
            Colors.White : 
            (Color) App.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"];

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
        #endregion
    #region COMMENTS
        
         public string MeasureComment
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Takes the comment from the first row returned by MeasureSettings, so at least one
        /// settings row must exist.
        /// </summary>
        void GetDefaultComment()
        {
             var ms = new MeasureSettings();
             MeasureComment = ms.Select()[0].Comment;
        }
        #endregion
    #region TAG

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
        /// Null or empty entries are ignored. A new tag goes to the front of the list, duplicates
        /// are allowed, and the entry is cleared afterwards.
        /// </summary>
        public void AddTag()
        {
            if (!string.IsNullOrEmpty(TagsEntryValue))
            {
                Taglist.Insert(0, TagsEntryValue);
                TagsEntryValue = "";
            }
        }
        #endregion
    #region BUTTON SAVE

        /// <summary>
        /// Only VerifySaveMeasure changes this flag. Bindings learn of the change through
        /// UpdateButtonSave, because the setter raises no notification itself.
        /// </summary>
        public bool IsEnableButtonSave { get; private set; }
        public double ButtonSaveOpacity => IsEnableButtonSave ? 1 : 0.5;

        public void UpdateButtonSave()
        {
            OnPropertyChanged(nameof(IsEnableButtonSave));
            OnPropertyChanged(nameof(ButtonSaveOpacity));
        }
        #endregion
    #region MEASURE SETTINGS

        /// <summary>
        /// Copies the form into the measures before saving. Each call appends another series tag to
        /// Taglist.
        /// </summary>
        public void CompleteMeasure()
        {
            CompleteMeasuresInList();
            _measureActual.Title = MeasureTitle;
            _measureActual.IsRainingDuringMeasurement = _isSelectedRainButton;
            // On-ground is stored as height 0 and the one-meter choice as 1.
            _measureActual.MeasurementHeight = _isSelectedOnGroundButton ? 0 : 1;
            // For example, title "Garden" and comment "clear sky" are stored as "Garden, clear
            // sky".
            _measureActual.Comment = MeasureTitle + ", " + MeasureComment;
            // A GUID without dashes has 32 hex characters. The last 18 become the series tag, for
            // example "serie_" followed by 18 hex digits. The tags are then joined with ";".
            var idSerie = Guid.NewGuid().ToString().Replace("-", "");
            var subId = "serie_" + idSerie[^18..];
            Taglist.Add(subId);
            _measureActual.ListOfTags = string.Join(";", Taglist);
        }
        
        void CompleteMeasuresInList()
        {
            for (int i = 0; i < ListOfMeasures.Count - 1; i++)
            {
                ListOfMeasures[i].Latitude = LatitudeEntry;
                ListOfMeasures[i].Longitude = LongitudeEntry;
            }
        }
        #endregion
    #region SAVE MEASURE

        /// <summary>
        /// Disables the save button for the whole check so repeated clicks do nothing, then
        /// re-enables it on every path. Without a title it only shows a toast and saves nothing.
        /// </summary>
        public async Task VerifySaveMeasure(OpenRadiationSummaryPageDesktopViewModel vm)
        {
            //Désactivation du bouton Save pour éviter les clics multiples
            IsEnableButtonSave = false;
            UpdateButtonSave();

            if (string.IsNullOrEmpty(MeasureTitle))
            {
                await Toast.Make(AppRes.CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle, ToastDuration.Long)
                    .Show();
            }
            else //sauvegarde de la mesure
            {
                CompleteMeasure();
                // When both coordinates are exactly 0.0, the alert dialog receives the completed
                // measure and this view model instead of a save. This method does not wait for the
                // dialog, so the save button is re-enabled right away.
                if (LatitudeEntry == 0.0 && LongitudeEntry == 0.0)
                {
                    AlertLatitudeLongitudeDialogDesktopViewModel.Instance.OpenDialog(_measureActual, vm);
                }
                else
                {
                    await SaveMeasure(_measureActual);
                }
            }
            //Réactivation du bouton Save
            IsEnableButtonSave = true;
            UpdateButtonSave();
        }
        
        /// <summary>
        /// The serial measure is inserted first so its Index exists before each real measure,
        /// excluding the end point, is linked to it and inserted.
        /// </summary>
        public async Task SaveMeasure(OpenRadiationSerialMeasure openRadiationSerialMeasure)
        {
            openRadiationSerialMeasure.Insert();
            for (int i = 0; i < ListOfMeasures.Count - 1; i++)
            {
                ListOfMeasures[i].OpenRadiationSerialMeasureIndex = openRadiationSerialMeasure.Index;
                ListOfMeasures[i].Insert();
            }
            
            SaveCumulativeDose();
            //Envoyer la mesure en ligne
            var account = new OpenRadiationAccount().Select()[0];
            if (account.IsAutomaticSendEnable)
            {
                if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(account.Username, account.Password, openRadiationSerialMeasure, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
                {
                    openRadiationSerialMeasure.IsSend = true;
                    openRadiationSerialMeasure.Update();
                }
            }

            // The "measures sent" toast appears only when IsSend is true on the serial measure.
            if (openRadiationSerialMeasure.IsSend)
            {
                await Toast.Make(AppRes.OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent, ToastDuration.Long)
                    .Show();
            }
            
            // After storage, the coordinates are remembered, the measures page list is reloaded,
            // and the main desktop view switches to a new measures page.
            SaveLocation();
            
            Desktop.ViewModels.PagesViewModels.MeasuresPageDesktopViewModel.Instance.GetMeasures();
            ViewModels.PagesViewModels.MainPageDesktopViewModel.Instance.View = new Pages.MeasuresPages.MeasuresPageDesktop();
        }

        #endregion
}
