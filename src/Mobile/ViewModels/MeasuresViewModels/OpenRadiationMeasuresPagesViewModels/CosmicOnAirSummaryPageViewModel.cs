/*
 * Builds the summary shown after an in-flight serial measurement, where the user adds a title,
 * flight details, a thunderstorm choice, a comment and tags before saving. The constructor appends
 * a zero-dose return-to-ground point to the caller's list of points. It then derives the displayed
 * durations, monthly dose, colour and area title from the serial measure, while most other figures
 * are read live from it and reformatted through UnityExtension. SaveMeasure validates the entered
 * fields and calls CompleteMeasure to copy them onto the serial measure. It inserts the serial
 * measure and then each real point, can store the flight dose and send to OpenRadiation, and
 * finally refreshes the measure list and leaves the page. Counts, the minimum search, the point
 * inserts and the send skip the last list entry, because it is the synthetic ground point.
 */
using Microsoft.Maui.Graphics;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;
using System.Collections.ObjectModel;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels
{
    public class CosmicOnAirSummaryPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Donnée de la mesure
        /// </summary>
        private readonly OpenRadiationSerialMeasure _measureActual;
        /// <summary>
        /// Once SetDatas has run, exactly one of these two flags is true.
        /// SelectButtonNoThunderstorm and SelectButtonThunderstorm always set them as a pair, and
        /// CompleteMeasure stores the second one as ThunderstormDuringFlight.
        /// </summary>
        private bool _isSelectedButtonNoThunderstorm;
        private bool _isSelectedButtonThunderstorm;

        /// <summary>
        /// Liste des dernière mesures
        /// </summary>
        public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get;set; }
       
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="measure"></param>
        /// <param name="listOfMeasures"> liste des mesures </param>
        public CosmicOnAirSummaryPageViewModel(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
        {
            // The list is the caller's collection, not a copy, so the ground point added next also
            // appears in the caller's list.
            _measureActual = measure;
            ListOfMeasures = listOfMeasures;
            // The ground point must exist before SetDatas runs, because SetDatas and the save path
            // treat the last entry as that synthetic point and leave it out.
            AddMeasureToGraph();
            SetDatas();
            // This call needs the MeasureColor that SetDatas assigns; without it no branch would
            // match.
            SetMeasureAreaTitle();
            //Set valeur par défault
            IsEnableButtonSave = true;
            // By default the flight dose is not saved, so the two checkboxes start in opposite
            // states.
            IsCheckedSaveFlightDoseCheckbox = false;
            IsCheckedNotSaveDoseCheckbox = true;
            // IsEnableButtonSave is a plain auto-property that raises no change notice, so the
            // button state and its opacity are announced here.
            UpdateButtonSave();
        }

        //BINDABLE VARIABLES

        /// <summary>
        /// Titre de la mesure
        /// </summary>
        public string MeasureTitle
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Numéro de vol
        /// </summary>
        public string FlyNumber
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Ajout du point return to ground sur le graphique
        /// </summary>
        private void AddMeasureToGraph()
        {
            // The added point uses the last point's altitude and a zero dose rate, and is dated at
            // the moment that point ended. For example, a last point starting at 10:00:00 with
            // Duration 60 gives a ground point at 10:01:00. Last() throws if the list is empty, so
            // at least one point is required.
            OpenRadiationMeasure returnToGroundMeasurePoint = new()
            {
                Altitude = ListOfMeasures.Last().Altitude,
                AverageDoseRate = 0,
                StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration)
            };
            ListOfMeasures.Add(returnToGroundMeasurePoint);
        }
      
        /// <summary>
        /// Récupération des datas
        /// </summary>
        private void SetDatas()
        {
            // Duration is read as seconds and each component is zero-padded, so 3725 s gives
            // 01h:02m:05s.
            TimeSpan span = TimeSpan.FromSeconds(_measureActual.Duration);
            MeasureDuration = $"{span.Hours:D2}h:{span.Minutes:D2}m:{span.Seconds:D2}s";
            // The minimum covers the real points only: it starts from the first point, and the
            // loop skips the synthetic ground point. Durations 60, 30, 45 give 30, shown as
            // 00h:00m:30s.
            var minimalDuration = ListOfMeasures[0].Duration;
            foreach (var element in ListOfMeasures.Take(ListOfMeasures.Count - 1))
            {
                if (element.Duration < minimalDuration)
                {
                    minimalDuration = element.Duration;
                }
            }
            TimeSpan minimalSpan = TimeSpan.FromSeconds(minimalDuration);
            MinimalMeasureDuration = $"{minimalSpan.Hours:D2}h:{minimalSpan.Minutes:D2}m:{minimalSpan.Seconds:D2}s";
            // The colour string is copied once here, and SetMeasureAreaTitle later maps it to an
            // area label.
            MeasureColor = _measureActual.ColorCumulativeDose;
            SetMonthlyDose();
            GetDefaultComment();
            // The default choice is no thunderstorm.
            SelectButtonNoThunderstorm();
            // Created here so that AddTag and CompleteMeasure have a collection to insert into.
            Taglist = new ObservableCollection<string>();
        }
        #region Datas
        public string MeasureSensor
        {
            get { return _measureActual.SensorName; }
        }
        public string MeasureStartDate
        {
            // Shows the day and the full month name with a trailing space, formatted in the
            // current culture.
            get { return _measureActual.StartDate.ToString("dd MMMM "); }
        }
        public string MeasureStartHour
        {
            get { return _measureActual.StartDate.ToString("HH:mm:ss"); }
        }
        public string MeasureDuration
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        public int NumberOfOpenRadiationMeasures
        {
            // Minus one so the synthetic return-to-ground point is not counted.
            get { return ListOfMeasures.Count - 1; }
        }
        public string MinimalMeasureDuration
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        public bool IsVisibleBadgeCosmicOnAir
        {
            get { return _measureActual.IsCosmicOnAirMeasure; }
        }
        public bool IsVisibleBadgeOpenRadiation
        {
            get { return !_measureActual.IsCosmicOnAirMeasure; }
        }
        public string MeasureEnvironment
        {
            // Ordinary measures get the ground label and CosmicOnAir measures get the plane label.
            get { return _measureActual.IsCosmicOnAirMeasure == false ? AppRes.CosmicOnAirSummaryPage_Info_Ground : AppRes.CosmicOnAirSummaryPage_Info_Plane; }
        }
        /// <summary>
        /// Affiche la valeur du comptage
        /// </summary>
        public string MeasureCountRate
        {
            // SetCountRateUnity returns a value and unit pair. This property takes the value and
            // UnityCountRate takes the unit, each calling it separately.
            get { return UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item1; }
        }
        /// <summary>
        /// Affiche l'unité du comptage
        /// </summary>
        public string UnityCountRate
        {
            get { return UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item2; }
        }
        /// <summary>
        /// Affiche la valeur du débit de dose
        /// </summary>
        public string MeasureDoseRate
        {
            get { return UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item1; }
        }
        /// <summary>
        /// Affiche l'unité du débit de dose
        /// </summary>
        public string UnityDoseRate
        {
            get { return UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item2; }
        }
        /// <summary>
        /// Affiche la valeur de la mesure courante
        /// </summary>
        public string MeasureCumulativeDose
        {
            get { return UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item1; }
        }
        /// <summary>
        /// Affiche l'unité de la mesure courante
        /// </summary>
        public string UnityCumulativeDose
        {
            get { return UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item2; }
        }

        /// <summary>
        /// Calcul et affiche a dose mensuelle
        /// </summary>
        public void SetMonthlyDose()
        {
            // The monthly figure is derived from the average dose rate, not from the cumulative
            // dose. Its value and unit are split from the same pair as the other dose properties.
            double doseInMonth = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
            MeasureCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(doseInMonth).Item1;
            UnityCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(doseInMonth).Item2;
            // Visibility depends on the serial measure's cumulative dose, so it is announced again
            // whenever the monthly dose is set.
            OnPropertyChanged("IsVisibleMeasureCumulativeDoseInMonth");
        }
        /// <summary>
        /// Affiche / Caché la dose mensuelle
        /// </summary>
        public bool IsVisibleMeasureCumulativeDoseInMonth
        {
            // Hidden once the cumulative dose goes above 100000. The stored value is compared,
            // before any unit formatting.
            get { return _measureActual.CumulativeDose <= 100000; }
        }
        /// <summary>
        /// Récupère la valeur de la dose mensuelle
        /// </summary>
        public string MeasureCumulativeDoseInMonth
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Récupère la valeur de l'unité de la dose mensuelle
        /// </summary>
        public string UnityCumulativeDoseInMonth
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Récupère et met à jour la valeur de la barre de progression
        /// </summary>
        public double ProgressBarValue
        {
            get { return _measureActual.DoseBarProgress; }
        }

        /// <summary>
        /// Récupère et met à jour la couleur actuelle de la mesure
        /// </summary>
        public string MeasureColor
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        public string MeasureAreaTitle
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        private void SetMeasureAreaTitle()
        {
            // Compares the colour string with the six CumulativeDoseColor constants in turn. If
            // none matches, MeasureAreaTitle keeps its previous value.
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
        #region Mise a jour de la base de donnée
        /// <summary>
        /// Choix d'enregistrements de la dose
        /// </summary>
        public bool IsCheckedSaveFlightDoseCheckbox
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
        public bool IsCheckedNotSaveDoseCheckbox
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Sauvegarde de la dose
        /// </summary>
        private void SaveCumulativeDose()
        {
            // Runs only when the user ticked the save-flight-dose box; the unticked default writes
            // nothing.
            if (IsCheckedSaveFlightDoseCheckbox)
            {
                FlyIntegratedDoseOpenRadiationChartDatas flyIntegratedDoseOpenRadiationChartDatas = new();
                flyIntegratedDoseOpenRadiationChartDatas.SaveDose(_measureActual);
            }
        }
        #endregion
        #region Boutons de risque d'orage
        public Color ButtonNoThunderstormColor
        {
            // The selected button takes the VallatraBlue10 colour from the application's first
            // merged resource dictionary, and the other button is white.
            get { return _isSelectedButtonNoThunderstorm ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White; }
        }
        public void SelectButtonNoThunderstorm()
        {
            _isSelectedButtonNoThunderstorm = true;
            _isSelectedButtonThunderstorm = false;
            // Both colours are announced again, since selecting one button deselects the other.
            OnPropertyChanged("ButtonNoThunderstormColor");
            OnPropertyChanged("ButtonThunderstormColor");
        }
        public Color ButtonThunderstormColor
        {
            get { return _isSelectedButtonThunderstorm ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"]! : Colors.White; }
        }
        public void SelectButtonThunderstorm()
        {
            _isSelectedButtonNoThunderstorm = false;
            _isSelectedButtonThunderstorm = true;
            OnPropertyChanged("ButtonNoThunderstormColor");
            OnPropertyChanged("ButtonThunderstormColor");
        }
        #endregion
       
        #region Informations sur le vol
        public string DepartureAirport
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        public string ArrivalAirport
        {
            get { return GetValue<string>(); } 
            set { SetValue(value); }
        }
        #endregion

        #region Commentaires
        public string MeasureComment
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Choisie le commentaire par defaut
        /// </summary>
        private void GetDefaultComment()
        {
            MeasureSettings measureSettings = new();
            // Takes the comment of the first stored settings row as the editable default.
            MeasureComment = measureSettings.Select()[0].Comment;
        }
        #endregion
        #region Tags
        public ObservableCollection<string> Taglist
        {
            get { return GetValue<ObservableCollection<string>>(); }
            set { SetValue(value); }
        }
        public string TagsEntryValue
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Ajoute un tag à la liste des tags
        /// </summary>
        public void AddTag()
        {
            // Null or empty entries are ignored, but duplicates are accepted. New tags go to the
            // front, so the most recent is listed first, and the entry is cleared for the next
            // tag.
            if (!string.IsNullOrEmpty(TagsEntryValue))
            {
                Taglist.Insert(0, TagsEntryValue);
                TagsEntryValue = "";
            }
        }
        #endregion
        #region Bouton Enregistrement
        /// <summary>
        /// Set directly by the constructor and SaveMeasure. Callers must call UpdateButtonSave
        /// afterwards, because this property raises no notice itself.
        /// </summary>
        public bool IsEnableButtonSave { get; private set; }
        /// <summary>
        /// Opacité du bouton enregistrement
        /// </summary>
        public double ButtonSaveOpacity
        {
            get
            {
                // A disabled button is drawn half transparent.
                if (IsEnableButtonSave == false)
                    return 0.5;
                else
                    return 1;
            }
        }
        /// <summary>
        /// Update de l'état du bouton enregistrement
        /// </summary>
        public void UpdateButtonSave()
        {
            OnPropertyChanged("IsEnableButtonSave");
            OnPropertyChanged("ButtonSaveOpacity");
        }
        #endregion
        /// <summary>
        /// Finalise la mesure
        /// </summary>
        public void CompleteMeasure()
        {
            // Copies the entered fields onto the serial measure before it is inserted.
            _measureActual.Title = MeasureTitle;
            _measureActual.FlightNumber = FlyNumber;
            _measureActual.DepartureAirport = DepartureAirport;
            _measureActual.ArrivalAirport = ArrivalAirport;
            _measureActual.ThunderstormDuringFlight = _isSelectedButtonThunderstorm;
            // The stored comment is the title, a comma and the entered comment: title Paris with
            // comment Calm gives "Paris, Calm".
            _measureActual.Comment = _measureActual.Title + ", " + MeasureComment; 
            // Guid.ToString gives 32 hex digits once its four hyphens are removed. The last 18 are
            // kept, so the series tag is serie_ followed by 18 hex digits, 24 characters in all.
            string uuid = Guid.NewGuid().ToString().Replace("-","");
            string idSerie = "serie_" + uuid.Substring(uuid.Length - 18);
            // Generated tags follow the user's tags, and the list is then joined with semicolons,
            // the separator OpenRadiationDetailPageViewModel splits on.
            Taglist.Add(idSerie);
            Taglist.Add(AppRes.CosmicOnAirSummaryPage_Tag_Departure + DepartureAirport);
            Taglist.Add(AppRes.CosmicOnAirSummaryPage_Tag_Arrival + ArrivalAirport);
            _measureActual.ListOfTags = String.Join(";", Taglist);
        }

        /// <summary>
        /// Enregistrement de la mesure
        /// </summary>
        /// <returns></returns>
        public async Task SaveMeasure()
        {
            // The button is disabled while saving to block a second press, and it is re-enabled at
            // the end on every path, including validation failures.
            IsEnableButtonSave = false;
            UpdateButtonSave();
            // The title is checked first, then the flight number and both airports. Nothing is
            // written unless all of them are filled.
            if(string.IsNullOrEmpty(MeasureTitle))
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle);
            }
            else if(string.IsNullOrEmpty(FlyNumber) || string.IsNullOrEmpty(DepartureAirport) || string.IsNullOrEmpty(ArrivalAirport))
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded);
            }
            else
            {
                CompleteMeasure();
                // The serial measure is inserted first, and each real point then takes its Index
                // as the link to its series. The loop bound stops before the synthetic ground
                // point.
                _measureActual.Insert();
                for(int i = 0; i < ListOfMeasures.Count-1; i++)
                {
                    ListOfMeasures[i].OpenRadiationSerialMeasureIndex = _measureActual.Index;
                    ListOfMeasures[i].Insert();
                }
                SaveCumulativeDose();

                // Uses the first stored account. Sending happens only if that account enables
                // automatic sending, and a failed send leaves IsSend false.
                OpenRadiationAccount account = new OpenRadiationAccount().Select()[0];
                if (account.IsAutomaticSendEnable)
                {
                    if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(account.Username, account.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
                    {
                        _measureActual.IsSend = true;
                        _measureActual.Update();
                    }
                }

                // Refreshes the shared measure list before the page is popped.
                MeasurePageViewModel.Instance.GetMeasures(); //Refresh de la liste des mesures enregistrées
                await Shell.Current.Navigation.PopAsync();
            }
            IsEnableButtonSave = true;
            UpdateButtonSave();
        }
    }
}
