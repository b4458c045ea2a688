/*
 * Shows a stored serial measurement in detail and can send it to OpenRadiation. The constructor
 * loads the serial measure's points from storage by its Index and appends a zero-dose
 * return-to-ground point for the graph. It then derives the durations, monthly dose, colour and
 * area title once, while the other figures are read live from the serial measure. The point count,
 * the minimum duration and the send all exclude the last list entry, because it is that synthetic
 * point. SendMeasureToOpenRadiation marks the measure as sent on success, refreshes the badge and
 * the button, and always refreshes the shared measure list.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;
using System.Collections.ObjectModel;


namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels
{
    public class OpenRadiationDetailPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Données de la mesure
        /// </summary>
        private readonly OpenRadiationSerialMeasure _measureActual;
        /// <summary>
        /// Liste des dernière mesures
        /// </summary>
        public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get; set; }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="measure"></param>
        public OpenRadiationDetailPageViewModel(OpenRadiationSerialMeasure measure)
        {
            _measureActual = measure;
            // Points are fetched by the serial measure's Index, the same link SaveMeasure writes
            // on each point when inserting them.
            ListOfMeasures = new ObservableCollection<OpenRadiationMeasure>(new OpenRadiationMeasure().SelectBySerialMeasureId(_measureActual.Index));
            // Must run before SetDatas, which skips the last entry on the assumption that it is
            // the ground point.
            AddMeasureToGraph();
            SetDatas();
        }

        public string MeasureTitle
        {
            get { return _measureActual.Title; }
        }
        /// <summary>
        /// Informations sur le commentaire associé à la mesure
        /// </summary>
        public string Comment
        {
            get { return _measureActual.Comment; }
        }
        /// <summary>
        /// Liste des tags associés à la mesure;
        /// </summary>
        public List<string>? TagList
        {
            // Splits the semicolon-joined tags back into a list, so "a;b;c" gives three tags.
            // Returns null rather than an empty list when no tags are stored.
            get { return string.IsNullOrEmpty(_measureActual.ListOfTags) ? null : _measureActual.ListOfTags.Split(";").ToList(); }
        }
        private void AddMeasureToGraph()
        {
                // Last() throws if no points were loaded. The ground point is dated when the last
                // point ended, at that point's altitude with a zero dose rate, and its Duration is
                // not set here.
                OpenRadiationMeasure returnToGroundMeasurePoint = new()
                {
                    Altitude = ListOfMeasures.Last().Altitude,
                    AverageDoseRate = 0,
                    StartDate = ListOfMeasures.Last().StartDate.Add(TimeSpan.FromSeconds(ListOfMeasures.Last().Duration)),
                };
                ListOfMeasures.Add(returnToGroundMeasurePoint);
        }

        /// <summary>
        /// Récupération des datas
        /// </summary>
        private void SetDatas()
        {
            TimeSpan span = TimeSpan.FromSeconds(_measureActual.Duration);
            MeasureDuration = $"{span.Hours:D2}h:{span.Minutes:D2}m:{span.Seconds:D2}s";

            // Where is evaluated lazily inside the foreach and captures minimalDuration, so each
            // point is compared with the running minimum. Durations 60, 30, 45, 20 yield 30 and
            // then 20, leaving 20.
            var minimalDuration = ListOfMeasures[0].Duration;
            var listOfMeasuresFirstMinute = ListOfMeasures.Take(ListOfMeasures.Count - 1).Where(m => m.Duration < minimalDuration);
            foreach(var element in listOfMeasuresFirstMinute)
            {
                minimalDuration = element.Duration;
            }

            TimeSpan minimalSpan = TimeSpan.FromSeconds(minimalDuration);
            MinimalMeasureDuration = $"{minimalSpan.Hours:D2}h:{minimalSpan.Minutes:D2}m:{minimalSpan.Seconds:D2}s";

            SetMonthlyDose();
            // The area title depends on MeasureColor, so the colour is assigned before
            // SetMeasureAreaTitle runs.
            MeasureColor = _measureActual.ColorCumulativeDose;
            SetMeasureAreaTitle();
        }
        #region Datas
        public string MeasureSensor
        {
            get { return _measureActual.SensorName; }
        }
        public string MeasureStartDate
        {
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
        /// <summary>
        /// Nombre de mesures liés à l'instance de la mesure
        /// </summary>
        public int NumberOfOpenRadiationMeasures
        {
            // Minus one to leave out the synthetic ground point.
            get { return ListOfMeasures.Count - 1; }
        }
        public string MinimalMeasureDuration
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        public string MeasureEnvironment
        {
            // Ordinary measures get the ground label and CosmicOnAir measures get the plane label.
            get { return _measureActual.IsCosmicOnAirMeasure == false ? AppRes.OpenRadiationMeasureDetailPage_Info_Ground : AppRes.OpenRadiationMeasureDetailPage_Info_Plane; }
        }
        /// <summary>
        /// Affiche la valeur du comptage
        /// </summary>
        public string MeasureCountRate
        {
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
            // The monthly figure comes from the average dose rate, and its value and unit are
            // split from the same pair.
            double doseInMonth = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
            MeasureCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(doseInMonth).Item1;
            UnityCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(doseInMonth).Item2;
            // Visibility depends on the cumulative dose, so it is announced again after the
            // monthly dose is set.
            OnPropertyChanged("IsVisibleMeasureCumulativeDoseInMonth");
        }
        /// <summary>
        /// Affiche / Caché la dose mensuelle
        /// </summary>
        public bool IsVisibleMeasureCumulativeDoseInMonth
        {
            // Hidden once the stored cumulative dose goes above 100000, compared before any unit
            // formatting.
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
            // Tests the six CumulativeDoseColor constants in turn. With no match, the title stays
            // unset.
            if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
            else if(MeasureColor == CumulativeDoseColor.BLUE_COLOR)
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
            else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
            else if(MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
               MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
            else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
            else if(MeasureColor == CumulativeDoseColor.RED_COLOR)
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
        #endregion
        #region Send to OpenRadiation
        /// <summary>
        /// The send button and the sent badge are exact opposites, both driven by IsSend.
        /// </summary>
        public bool IsVisibleButtonSend
        {
            get { return !_measureActual.IsSend; }
        }
        public bool IsVisibleBadgeSend 
        {
            get { return _measureActual.IsSend; }
        }

        public async Task SendMeasureToOpenRadiation()
        {
            // Uses the first stored account whatever its automatic-send setting. The synthetic
            // ground point is left out of the points sent.
            OpenRadiationAccount account = new OpenRadiationAccount().SelectFirst();
            if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(account.Username, account.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
            {
                _measureActual.IsSend = true;
                _measureActual.Update();

                // Both visibility properties read IsSend, so they are announced again after it
                // changes.
                OnPropertyChanged("IsVisibleBadgeSend");
                OnPropertyChanged("IsVisibleButtonSend");
            }
            
            // The snackbar appears only when the measure ends up marked as sent; a failed send
            // shows nothing here.
            if (_measureActual.IsSend)
            {
            await InformationSnackbar.Instance.ShowSnackbar(AppRes.OpenRadiationDetailPage_SnackbarInfo_MeasuresSent);
            }

            // The shared measure list is refreshed whether or not the send succeeded.
            MeasurePageViewModel.Instance.GetMeasures();
        }
        #endregion
        #region Details

        public bool IsVisibleCountryButton
        {
            // The environment is matched against exact lowercase strings, so any other value shows
            // none of the four buttons.
            get { return _measureActual.MeasureEnvironment == "countryside"; }
        }
        public bool IsVisibleCityButton
        {
            get { return _measureActual.MeasureEnvironment == "city"; }
        }
        public bool IsVisibleInsideButton
        {
            get { return _measureActual.MeasureEnvironment == "inside"; }
        }
        public bool IsVisibleOnTheRoadButton
        {
            get { return _measureActual.MeasureEnvironment == "ontheroad"; }
        }
        public bool IsVisibleOnTheGroundButton
        {
            // Only heights 0 and 1 light a button; any other height shows neither.
            get { return _measureActual.MeasurementHeight == 0; }
        }
        public bool IsVisibleAtOneMeterButton
        {
            get { return _measureActual.MeasurementHeight == 1; }
        }
        public bool IsVisibleRainButton
        {
            // Compared with true and with false separately, so at most one of the two rain buttons
            // is visible.
            get { return _measureActual.IsRainingDuringMeasurement == true; }
        }
        public bool IsVisibleNoRainButton
        {
            get { return _measureActual.IsRainingDuringMeasurement == false; }
        }
        #endregion
    }
}
