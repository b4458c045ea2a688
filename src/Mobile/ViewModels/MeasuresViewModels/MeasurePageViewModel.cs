/*
 * Runs a measurement page: it starts and ends measures of four kinds, turns the elapsed time and
 * counts held by MeasureService and OpenRadiationMeasureService into timer digits, averages,
 * cumulative dose and progress values, and manages the stored measure list with selection,
 * deletion and sending. StartMeasure reads the saved MeasureSettings, starts the matching service
 * and loads measureType and the duration fields. Each later call to UpdateTimerValue then
 * dispatches on measureType to a per-kind step, which updates the displays and ends the measure
 * once its limit is passed. The fields measureType, duration, totalDurationMeasure and
 * _startOpenRadiationMeasureDuration carry state between these calls, so StartMeasure must run
 * before the timer steps do. One shared instance is exposed through Instance, and other view
 * models such as RealTimeDatasViewModel are written directly through their own Instance.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;
using VeldeLia.Services;
using VeldeLia.Utils.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Colors = Microsoft.Maui.Graphics.Colors;
using Color = Microsoft.Maui.Graphics.Color;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels
{
    public class MeasurePageViewModel : BaseViewModel
    {
        #region Private properties

        /// <summary>
        /// CancelOpenRadiationMeasure stops this timer only when it is set and running.
        /// </summary>
        private Microsoft.Maui.Dispatching.IDispatcherTimer timer;
        /// <summary>
        /// Stopped alongside timer in CancelOpenRadiationMeasure, under the same set-and-running
        /// check.
        /// </summary>
        private Microsoft.Maui.Dispatching.IDispatcherTimer durationTimer;
        /// <summary>
        /// Kind of the current measure, copied from MeasureSettings in StartMeasure;
        /// UpdateTimerValue switches on it on every tick.
        /// </summary>
        private MeasureType measureType;
        /// <summary>
        /// Configured length of a finite measure, in the same unit as the summed ListOfTime values,
        /// which UpdateTimerValue treats as seconds.
        /// </summary>
        private int measureTime;
        /// <summary>
        /// Countdown target for a finite measure; StartFiniteMeasure copies it from measureTime and
        /// DecreaseTimer counts down from it.
        /// </summary>
        private int duration;
        /// <summary>
        /// Elapsed time of the current measure. It is passed to the averages and to the services
        /// when a measure or an OpenRadiation step ends. During an OpenRadiation series it holds
        /// the whole series total: earlier completed steps plus the current step.
        /// </summary>
        public int totalDurationMeasure;
        public int startValue;
        /// <summary>
        /// Free-time cap in seconds: 240 × 60 = 14400, so IncreaseTimer stops the measure once four
        /// hours have been summed.
        /// </summary>
        private const int MaxTimeMeasure = 240 * 60;

        /// <summary>
        /// Length of one time-based OpenRadiation step in seconds; the setting is in minutes, so a
        /// setting of 5 gives 300.
        /// </summary>
        private int _openRadiationTimeMeasureDuration;
        /// <summary>
        /// Seconds taken by the completed steps of the current OpenRadiation series. It is reset to
        /// 0 when a series starts and grows by each finished step's time. The series cap and the
        /// background alert threshold are both checked against it.
        /// </summary>
        public int _startOpenRadiationMeasureDuration;
        #endregion

        #region Public Properties
        /// <summary>
        /// Created by the static initializer. Its constructor already reads stored measures and
        /// settings, so these must be reachable the first time the type is used.
        /// </summary>
        public static MeasurePageViewModel Instance { get; } = new MeasurePageViewModel();

        #endregion
        /// <summary>
        /// Measures picked while selection mode is on; SelectItem toggles membership and
        /// StopSelection empties it.
        /// </summary>
        public ObservableCollection<Measure> SelectedMeasures = new();

        #region Constructors

        /// <summary>
        /// Puts the page into its disconnected state, loads the stored list and defaults to the
        /// ground option. DisconnectToDevices hides the OpenRadiation buttons, and
        /// SetOpenRadiationMeasurePage then shows them again only if settings select that mode and
        /// a sensor is present.
        /// </summary>
        public MeasurePageViewModel()
        {
            DisconnectToDevices();
            GetMeasures();
            ActivateSelectButton();

            UpdateClearEntryButtonVisibility(false);
            UpdateButtonSelection(true);
            SetOpenRadiationMeasurePage();
            OpacityStopButton = 1;
        }

        #endregion

        #region Methods and functions
        #region Measure

        #region Measure running area
        public bool IsVisibleMeasureRunningArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public ObservableCollection<OpenRadiationMeasure> ListOfMeasuresOpenRadiation
        {
            get => GetValue<ObservableCollection<OpenRadiationMeasure>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Ends a finite, instant or free-time measure. The final averages are computed before the
        /// service is told to end, and the page goes back to its new-measure state. Because this
        /// method is async void, callers such as DecreaseTimer carry on without waiting for
        /// EndMeasure to finish.
        /// </summary>
        public async void StopMeasure()
        {
            UpdateDatasAverage(totalDurationMeasure);
            RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = true;
            IsVisibleNewMeasureArea = true;
            IsVisibleMeasureRunningArea = false;
            IsVisibleOpenRadiationMeasureRunningArea = false;
            AverageCountRateMeasureInProgressValue = null;
            AverageDoseRateMeasureInProgressValue = null;
            // The select button is re-enabled only after the service has finished ending the
            // measure.
            await MeasureService.Instance.EndMeasure(totalDurationMeasure);
            ActivateSelectButton();
        }

        #endregion

        #region New measure area

        public bool IsVisibleNewMeasureArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Reads settings on every get. In OpenRadiation mode the title follows the plane/ground
        /// choice in IsCosmicOnAirMeasure; otherwise a generic title is used. Code that changes
        /// either input raises OnPropertyChanged for this property.
        /// </summary>
        public string NewMeasureAreaTitle
        {
            get
            {
                // Fix #969 - [ROADMAP] Radiamètre - Page Mesures - Mode ciel NP - Le nom de la carte
                // de titre est le même que la sélection
                if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
                {
                    if (IsCosmicOnAirMeasure)
                        return AppRes.StartMeasureArea_Title_NewMeasureOnPlane;
                    return AppRes.StartMeasureArea_Title_NewMeasureOnGround;
                }

                return AppRes.StartMeasureArea_Title_NewMeasure;
            }
        }

        /// <summary>
        /// Target shown for one OpenRadiation step: the count target in count mode, otherwise the
        /// step time in minutes. UnityDurationOpenRadiationMeasure supplies the matching unit text.
        /// </summary>
        public int DurationOpenRadiationMeasure
        {
            get
            {
                if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime == false)
                    return new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
                else
                    return new MeasureSettings().SelectFirst().OpenRadiationMeasureTime;
            }
        }

        public string UnityDurationOpenRadiationMeasure
        {
            get
            {
                if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime == false)
                    return AppRes.OpenRadiationMeasureRunning_Unity_Counts;
                return " mn";
            }
        }

        /// <summary>
        /// Logo for the running OpenRadiation measure, chosen from the ground/plane toggle rather
        /// than from the stored measure.
        /// </summary>
        public string ImageMeasureType
        {
            get
            {
                if (IsSelectedButtonOpenRadiationGroundMeasure == false)
                    return "cosmic_on_air_logo.png";
                else
                    return "openradiation_logo.png";
            }
        }

        /// <summary>
        /// Series cap in hours, since IncreaseDurationTimer multiplies it by 3600; a value of 0
        /// disables the cap.
        /// </summary>
        public int MaxDurationOpenRadiationMeasure
        {
            get => new MeasureSettings().SelectFirst().OpenRadiationMeasureSerieMaxDuration;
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
        /// The averages divide by the summed ListOfTime of MeasureService, while the cumulative
        /// dose uses the duration argument. Only the rate type selected in RealTimeDatasViewModel
        /// is written to the title/value pair; if neither button is selected, that pair keeps its
        /// previous value. Empty rate lists show fixed zero strings instead of a computed average.
        /// </summary>
        public void UpdateDatasAverage(int duration)
        {
            double countRateAverage = MeasureComputer.Instance.CalculateCountRateAverage(MeasureService.Instance.ListOfCountRate, (int)MeasureService.Instance.ListOfTime.Sum());
            double doseRateAverage = MeasureComputer.Instance.CalculateDoseRateAverage(MeasureService.Instance.ListOfDoseRate, (int)MeasureService.Instance.ListOfTime.Sum());

            if (RealTimeDatasViewModel.Instance.IsSelectedButtonCountRate == true)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
                AverageMeasureInProgressValue = MeasureService.Instance.ListOfCountRate.Count == 0 ? "0.00 cps" : $"{countRateAverage.SetCountRateUnity().Item1} {countRateAverage.SetCountRateUnity().Item2}";
            }

            if (RealTimeDatasViewModel.Instance.IsSelectedButtonDoseRate == true)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
                AverageMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 ? "0.00 µSv/h" : $"{doseRateAverage.SetDoseRateUnity().Item1} {doseRateAverage.SetDoseRateUnity().Item2}";

            }
            // Cumulative dose comes from the average dose rate and the passed duration, not from
            // the summed list time.
            CumulativeDoseMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 ? "0.00 µSv" : $"{MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item1} {MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item2}";
        }

        /// <summary>
        /// Shows the sensor's current rate, rounded to two decimals and scaled by the unit helpers,
        /// in the same title/value pair used for averages. Precondition:
        /// GlobalSession.Instance.Sensor must be set, because .Value on the null-conditional result
        /// throws when it is null.
        /// </summary>
        public void UpdateRealTimeDatasOpenRadiation()
        {
            if (RealTimeDatasViewModel.Instance.IsSelectedButtonCountRate == true)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_CountRate;
                AverageMeasureInProgressValue = $"{(System.Math.Round((GlobalSession.Instance.Sensor?.CountRate).Value, 2)).SetCountRateUnity().Item1} {(System.Math.Round((GlobalSession.Instance.Sensor?.CountRate).Value, 2)).SetCountRateUnity().Item2}";
            }

            if (RealTimeDatasViewModel.Instance.IsSelectedButtonDoseRate == true)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_DoseRate;
                AverageMeasureInProgressValue = $"{(System.Math.Round((GlobalSession.Instance.Sensor?.DoseRate).Value, 2)).SetDoseRateUnity().Item1} {(System.Math.Round((GlobalSession.Instance.Sensor?.DoseRate).Value, 2)).SetDoseRateUnity().Item2}";
            }

        }

        /// <summary>
        /// These properties are getter-only and derived from settings, so notifications are raised
        /// by hand to make the running area reread the current settings when a series starts.
        /// </summary>
        private void UpdateOpenRadiationMeasureRunningArea()
        {
            OnPropertyChanged(nameof(DurationOpenRadiationMeasure));
            OnPropertyChanged(nameof(UnityDurationOpenRadiationMeasure));
            OnPropertyChanged(nameof(MaxDurationOpenRadiationMeasure));
            OnPropertyChanged(nameof(ProgressBarMinimum));
            OnPropertyChanged(nameof(ProgressBarMaximum));
            OnPropertyChanged(nameof(ImageMeasureType));

        }

        public bool IsVisibleOpenRadiationMeasureRunningArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Writes the OpenRadiation averages into RealTimeDatasViewModel rather than into this view
        /// model, dividing by the summed ListOfTime of OpenRadiationMeasureService. An empty rate
        /// list shows a placeholder value with the default unit.
        /// </summary>
        public void UpdateDoseRateAverageOrCountRateVisibility(int duration)
        {
            double countRateAverage = MeasureComputer.Instance.CalculateCountRateAverage(OpenRadiationMeasureService.Instance.ListOfCountRate, (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
            double doseRateAverage = MeasureComputer.Instance.CalculateDoseRateAverage(OpenRadiationMeasureService.Instance.ListOfDoseRate, (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());

            if (RealTimeDatasViewModel.Instance.IsSelectedButtonCountRate == true)
            {
                RealTimeDatasViewModel.Instance.AreaTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
                RealTimeDatasViewModel.Instance.DatasValue = OpenRadiationMeasureService.Instance.ListOfCountRate.Count == 0 ? "--,--" : countRateAverage.SetCountRateUnity().Item1;
                RealTimeDatasViewModel.Instance.DatasUnity = OpenRadiationMeasureService.Instance.ListOfCountRate.Count == 0 ? "cps" : countRateAverage.SetCountRateUnity().Item2;

            }

            if (RealTimeDatasViewModel.Instance.IsSelectedButtonDoseRate == true)
            {
                RealTimeDatasViewModel.Instance.AreaTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
                RealTimeDatasViewModel.Instance.DatasValue = OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0 ? "--,--" : doseRateAverage.SetDoseRateUnity().Item1;
                RealTimeDatasViewModel.Instance.DatasUnity = OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0 ? "µSv/h" : doseRateAverage.SetDoseRateUnity().Item2;
            }

            // The running title is shown only while settings are in OpenRadiation mode and a
            // measure is started; otherwise it is cleared.
            if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
            {
                RealTimeDatasViewModel.Instance.OpenRadiationTextTitle = AppRes.RealTimeDatasDesktop_Title_OnRunningMeasure;
            }
            else
            {
                RealTimeDatasViewModel.Instance.OpenRadiationTextTitle = "";
            }

        }

        #endregion

        #region Start measure

        /// <summary>
        /// Once 50 or more measures are stored, no measure starts and the limit dialog opens
        /// instead. Otherwise the service is started, the view switches to its running state,
        /// selection mode is ended and locked, and measureType and measureTime are loaded before
        /// the per-kind start routine runs. An instant measure is awaited here, so the returned
        /// task completes only after that measure has stopped.
        /// </summary>
        public async Task StartMeasure()
        {
            // Matches the exactly-50 limit message in SetInformationMessage; warnings there begin
            // at 25.
            if (ListOfMeasures.Count < 50)
            {
                // The service is chosen from the first settings row, before the loop below reads
                // the rows again.
                if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
                {
                    OpenRadiationMeasureService.Instance.StartMeasure();
                    UpdateDoseRateAverageOrCountRateVisibility(0);
                }
                else
                {
                    MeasureService.Instance.StartMeasure();
                    UpdateDatasAverage(0);
                }

                RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = true;
                IsVisibleNewMeasureArea = false;
                StopSelection();
                DesactivateSelectButton();

                // Each row overwrites both fields, so the values kept are those of the last row
                // that Select returns.
                foreach (MeasureSettings measureSettings in new MeasureSettings().Select())
                {
                    measureType = measureSettings.MeasureType;
                    measureTime = measureSettings.MeasureTime;
                }

                // Exactly one running area is shown: the OpenRadiation one for that kind, the
                // generic one for every other kind.
                IsVisibleMeasureRunningArea = measureType != MeasureType.OPENRADIATION_MEASURE;
                IsVisibleOpenRadiationMeasureRunningArea = measureType == MeasureType.OPENRADIATION_MEASURE;
                AreVisibleMeasureOpenRadiationButtons = false;
                OnPropertyChanged(nameof(NewMeasureAreaTitle));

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

                    // Any kind not listed above is run as a finite measure.
                    default:
                        StartFiniteMeasure();
                        break;
                }
            }
            else
            {
                NumberMeasureAlertDialogViewModel.Instance.OpenDialog();
            }
        }

        #region Methods for stop measure

        /// <summary>
        /// Countdown setup; DecreaseTimer later returns the seconds left from duration down to 0.
        /// </summary>
        private void StartFiniteMeasure()
        {
            duration = measureTime;
            totalDurationMeasure = 0;
        }

        /// <summary>
        /// Returns the seconds remaining while the summed service time is within duration. For
        /// example, a duration of 60 and a summed time of 45 gives 15. totalDurationMeasure is
        /// updated after the averages, so they use the previous tick's elapsed time.
        /// </summary>
        private int DecreaseTimer()
        {
            if (MeasureService.Instance.ListOfTime.Sum() <= duration)
            {
                UpdateDatasAverage(totalDurationMeasure);
                totalDurationMeasure = (int)MeasureService.Instance.ListOfTime.Sum();
                return (int)(duration - MeasureService.Instance.ListOfTime.Sum());
            }
            // Reached only once the sum exceeds duration; at exact equality the branch above still
            // returns 0 without stopping the measure.
            StopMeasure();
            return 0;
        }

        /// <summary>
        /// Fixed one-second measure: totalDurationMeasure is set to 1 so that StopMeasure passes 1
        /// to the averages and to EndMeasure.
        /// </summary>
        private async Task StartInstantMeasure()
        {
            totalDurationMeasure = 1;
            await Task.Delay(1000);       // 1 second wait
            StopMeasure();
        }

        /// <summary>
        /// Count-up setup; IncreaseTimer reports the elapsed time until MaxTimeMeasure is reached.
        /// </summary>
        private void StartFreeTimeMeasure()
        {
            startValue = 1;
            totalDurationMeasure = 0;
        }

        /// <summary>
        /// Returns the elapsed seconds while they are under 14400 and stores them in
        /// totalDurationMeasure. At or past the cap it refreshes the averages, stops the measure
        /// and returns 0, so the timer shows 00:00:00.
        /// </summary>
        private int IncreaseTimer()
        {
            if (MeasureService.Instance.ListOfTime.Sum() < MaxTimeMeasure)
            {
                UpdateDatasAverage((int)MeasureService.Instance.ListOfTime.Sum());
                return totalDurationMeasure = (int)MeasureService.Instance.ListOfTime.Sum();
            }
            else
            {
                UpdateDatasAverage(totalDurationMeasure);
                StopMeasure();
                return 0;
            }
        }

        /// <summary>
        /// Shown once completed steps total at least 7000 in _startOpenRadiationMeasureDuration
        /// while the service reports fewer than 50 counts.
        /// </summary>
        public bool AlertBackgroundRestrictionsIsVisible
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Resets the series state: a new empty step list, a fresh chart, a dimmed stop button, the
        /// step length converted to seconds, and zero accumulated time. IsEnableStopMeasureButton
        /// is false while the new list is empty, so until ListOfMeasuresOpenRadiation holds a step
        /// the series can only be cancelled.
        /// </summary>
        private void StartOpenRadiationMeasure()
        {
            UpdateOpenRadiationMeasureRunningArea();
            ListOfMeasuresOpenRadiation = new ObservableCollection<OpenRadiationMeasure>();
            IsVisibleCancelMeasureButton = true;
            GraphsPageViewModel.Instance.InitOpenRadiationDoseRateChart();
            OpacityStopButton = 0.5;
            UpdateStopButton();
            // For example, a setting of 5 minutes gives a step length of 300 seconds.
            _openRadiationTimeMeasureDuration = new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60;
            IsVisibleNumberOfMeasure = false;
            IsVisibleFirstMeasure = true;
            OpenRadiationMeasureStartDate = DateTime.Now;
            NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
            _startOpenRadiationMeasureDuration = 0;
        }

        /// <summary>
        /// Starts the next step of the series in the service once the previous step has ended.
        /// </summary>
        private void RestartOpenRadiationTimeMeasure()
        {

            OpenRadiationMeasureService.Instance.StartMeasure();
        }

        /// <summary>
        /// Time-based step. While the summed service time is under the step length, it updates
        /// progress and averages and returns the series total, which is the completed steps plus
        /// the current step. For example, with 300-second steps, one step done and 120 seconds into
        /// the second, progress is 120 and the method returns 420. When the step is full, it ends
        /// that step, starts the next one and returns 0.
        /// </summary>
        private async Task<int> MeasureTimer()
        {

            if (OpenRadiationMeasureService.Instance.ListOfTime.Sum() < _openRadiationTimeMeasureDuration)
            {
                ProgressBarValue = (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();

                UpdateDoseRateAverageOrCountRateVisibility((int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
                // MeasureReliability is getter-only, so its change must be announced here.
                OnPropertyChanged("MeasureReliability");

                // The cumulative duration rises only when a step completes, so during the first
                // step this alert stays hidden.
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50;
                return totalDurationMeasure = _startOpenRadiationMeasureDuration + (int)(OpenRadiationMeasureService.Instance.ListOfTime.Sum());
            }
            else
            {
                // Added before the step ends, so the alert check below sees the updated total.
                _startOpenRadiationMeasureDuration += (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
                // totalDurationMeasure still holds the series total from the previous tick,
                // because this branch does not update it.
                await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(totalDurationMeasure);
                UpdateDoseRateAverageOrCountRateVisibility(totalDurationMeasure);
                NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
                IsVisibleFirstMeasure = false;
                // The cumulative dose shown comes from the service's in-progress measure once the
                // step has ended, not from a local average.
                CumulativeDoseMeasureInProgressValue = $"{OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1} {OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2}";
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50;
                IsVisibleNumberOfMeasure = true;
                RestartOpenRadiationTimeMeasure();
                OpacityStopButton = 1;
                OnPropertyChanged(nameof(IsEnableStopMeasureButton));
                OnPropertyChanged(nameof(OpacityStopButton));

                return 0;
            }
        }

        /// <summary>
        /// Count-based step, shaped like MeasureTimer. The step ends when the service's
        /// TotalOfCOunts reaches the configured count target, and progress shows counts rather than
        /// seconds. The value returned is still the series total in seconds.
        /// </summary>
        private async Task<int> IncreaseCountMeasureTimer()
        {
            if (OpenRadiationMeasureService.Instance.TotalOfCOunts < new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts)
            {
                UpdateDoseRateAverageOrCountRateVisibility((int)OpenRadiationMeasureService.Instance.ListOfTime.Sum());
                // Progress counts toward ProgressBarMaximum, which in count mode is the count
                // target.
                ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
                OnPropertyChanged("MeasureReliability");

                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50;
                OnPropertyChanged(nameof(AlertBackgroundRestrictionsIsVisible));

                return totalDurationMeasure = _startOpenRadiationMeasureDuration + (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
            }
            else
            {
                _startOpenRadiationMeasureDuration += (int)OpenRadiationMeasureService.Instance.ListOfTime.Sum();
                // Progress is set to the final count before the step is ended and the next step
                // restarts the count.
                ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
                await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(totalDurationMeasure);
                NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
                UpdateDoseRateAverageOrCountRateVisibility(totalDurationMeasure);
                CumulativeDoseMeasureInProgressValue = $"{OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1} {OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2}";
                IsVisibleNumberOfMeasure = true;
                IsVisibleFirstMeasure = false;
                OpacityStopButton = 1;
                RestartOpenRadiationCountsMeasure();
                UpdateStopButton();
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50;
                OnPropertyChanged(nameof(AlertBackgroundRestrictionsIsVisible));
                return 0;
            }

        }

        private void RestartOpenRadiationCountsMeasure()
        {
            OpenRadiationMeasureService.Instance.StartMeasure();
        }

        /// <summary>
        /// Runs before the per-step routine on each OpenRadiation tick. With a non-zero cap it
        /// stops the whole series once accumulated time plus current-step time exceeds cap × 3600;
        /// for example, a cap of 2 allows up to 7200 seconds. Otherwise it records the current-step
        /// time, which the step routine then replaces with the series total.
        /// </summary>
        private void IncreaseDurationTimer()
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

        /// <summary>
        /// True only when ListOfMeasuresOpenRadiation exists and holds at least one step; a null
        /// list makes the lifted comparison false.
        /// </summary>
        public bool IsEnableStopMeasureButton
        {
            get => ListOfMeasuresOpenRadiation?.Count > 0;
        }

        /// <summary>
        /// Set to 0.5 when a series starts and to 1 once a step completes; changes to it are
        /// announced again through UpdateStopButton.
        /// </summary>
        public double OpacityStopButton
        {
            get => GetValue<double>();
            set => SetValue(value);
        }
        /// <summary>
        /// IsEnableStopMeasureButton is computed, so it has to be notified by hand whenever the
        /// step list may have changed.
        /// </summary>
        private void UpdateStopButton()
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
        /// Ends the whole series: it clears the running displays, hands totalDurationMeasure to
        /// EndOpenRadiationSerial, re-enables selection and the OpenRadiation buttons, and
        /// refreshes the averages and the title in RealTimeDatasViewModel.
        /// </summary>
        public void StopOpenRadiationMeasure()
        {
            RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = true;
            IsVisibleNewMeasureArea = true;
            IsVisibleMeasureRunningArea = false;
            IsVisibleOpenRadiationMeasureRunningArea = false;
            ProgressBarValue = 0;
            CumulativeDoseMeasureInProgressValue = null;
            AverageCountRateMeasureInProgressValue = null;
            AverageDoseRateMeasureInProgressValue = null;
            OpenRadiationMeasureService.Instance.EndOpenRadiationSerial(totalDurationMeasure);
            ActivateSelectButton();
            IsVisibleCancelMeasureButton = false;
            SetOpenRadiationMeasurePage();
            UpdateDoseRateAverageOrCountRateVisibility(totalDurationMeasure);
            RealTimeDatasViewModel.Instance.SetAreaTitle();
        }

        /// <summary>
        /// Unlike StopOpenRadiationMeasure, this calls no service end method. It clears
        /// IsMeasureStarted and the service's average evolution values directly, and stops either
        /// timer only if it is set and running.
        /// </summary>
        public void CancelOpenRadiationMeasure()
        {
            if (timer != null && timer.IsRunning)
            {
                timer.Stop();
            }
            if (durationTimer != null && durationTimer.IsRunning)
            {
                durationTimer.Stop();
            }
            RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = true;
            IsVisibleNewMeasureArea = true;
            IsVisibleMeasureRunningArea = false;
            IsVisibleOpenRadiationMeasureRunningArea = false;
            ProgressBarValue = 0;
            CumulativeDoseMeasureInProgressValue = null;
            AverageCountRateMeasureInProgressValue = null;
            AverageDoseRateMeasureInProgressValue = null;
            ActivateSelectButton();
            IsVisibleCancelMeasureButton = false;
            SetOpenRadiationMeasurePage();
            GlobalSession.Instance.IsMeasureStarted = false;
            OpenRadiationMeasureService.Instance.CountRateAverageEvolution = 0;
            OpenRadiationMeasureService.Instance.DoseRateAverageEvolution = 0;
            RealTimeDatasViewModel.Instance.SetAreaTitle();
            RealTimeDatasViewModel.Instance.OpenRadiationTextTitle = "";
        }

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
        /// Per-tick entry point. It asks the routine for the current measureType for a number of
        /// seconds and splits that into two-digit hour, minute and second strings; for example,
        /// 3725 gives 01, 02 and 05. TimeSpan.Hours wraps at 24. Because the method is async void,
        /// callers cannot await the end of an OpenRadiation step.
        /// </summary>
        public async void UpdateTimerValue()
        {
            // Stays at zero for any kind not handled below.
            TimeSpan timeSpan = TimeSpan.FromSeconds(0);
            switch (measureType)
            {
                case MeasureType.FINITE_MEASURE:
                    timeSpan = TimeSpan.FromSeconds(DecreaseTimer());
                    break;

                case MeasureType.INSTANT_MEASURE:
                    timeSpan = TimeSpan.FromSeconds(1);
                    break;

                case MeasureType.FREE_TIME_MEASURE:
                    timeSpan = TimeSpan.FromSeconds(IncreaseTimer());
                    break;

                case MeasureType.OPENRADIATION_MEASURE:


                    // Runs first so the series cap is checked before the step routine; the step
                    // routine's return value then overwrites totalDurationMeasure with the series
                    // total.
                    IncreaseDurationTimer();
                    if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime == true)
                        timeSpan = TimeSpan.FromSeconds((await MeasureTimer()));
                    else
                        timeSpan = TimeSpan.FromSeconds((await IncreaseCountMeasureTimer()));
                    break;
            }
            TimerHourValue = timeSpan.Hours.ToString("00");
            TimerMinuteValue = timeSpan.Minutes.ToString("00");
            TimerSecondesValue = timeSpan.Seconds.ToString("00");
            OnPropertyChanged(nameof(TimerHourValue));
            OnPropertyChanged(nameof(TimerMinuteValue));
            OnPropertyChanged(nameof(TimerSecondesValue));
        }


        /// <summary>
        /// Shows the new-measure area and decides, from settings and the sensor, whether the
        /// OpenRadiation buttons appear.
        /// </summary>
        public void ConnectToDevices()
        {
            RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = true;
            IsVisibleNewMeasureArea = true;
            IsVisibleMeasureRunningArea = false;
            IsVisibleOpenRadiationMeasureRunningArea = false;
            SetOpenRadiationMeasurePage();
        }

        /// <summary>
        /// On platforms other than Windows, a running measure is first ended through the path that
        /// matches its kind; on Windows it is left running. In both cases every area and the
        /// OpenRadiation buttons are then hidden.
        /// </summary>
        public void DisconnectToDevices()
        {
            if (GlobalSession.Instance.IsMeasureStarted && !Utils.PlatformChecker.IsWindows())
            {
                if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
                {
                    StopOpenRadiationMeasure();
                    OpenRadiationMeasureService.Instance.ResetList();
                    UpdateDoseRateAverageOrCountRateVisibility(0);
                }
                else
                {
                    StopMeasure();
                }
            }

            RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = false;
            IsVisibleNewMeasureArea = false;
            IsVisibleMeasureRunningArea = false;
            IsVisibleOpenRadiationMeasureRunningArea = false;
            AreVisibleMeasureOpenRadiationButtons = false;
            OnPropertyChanged(nameof(NewMeasureAreaTitle));
        }

        #endregion

        /// <summary>
        /// The buttons need both OpenRadiation mode in settings and a connected sensor.
        /// </summary>
        public void SetOpenRadiationMeasurePage()
        {
            AreVisibleMeasureOpenRadiationButtons = new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE
                && GlobalSession.Instance.Sensor != null;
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
        /// The unselected button is white; the selected one uses a fixed tint. The border and
        /// shadow below switch the same way.
        /// </summary>
        public Brush ButtonOpenRadiationGroundMeasureColor
        {
            get
            {
                if (!IsSelectedButtonOpenRadiationGroundMeasure)
                    return Colors.White;
                else
                    return new SolidColorBrush(Color.FromUint(0xFFF4F6FD));
            }
        }

        public Color ButtonOpenRadiationGroundMeasureBorderColor
        {
            get
            {
                // The resources are looked up by key in the first merged dictionary; a missing key
                // or a null Application.Current yields null.
                return !IsSelectedButtonOpenRadiationGroundMeasure ? Application.Current?.Resources.MergedDictionaries.First()["Gray500"] as Color
                       : Application.Current?.Resources.MergedDictionaries.First()["DarkGray100"] as Color;
            }
        }

        public Shadow ButtonOpenRadiationGroundMeasureShadow
        {
            get
            {
                return !IsSelectedButtonOpenRadiationGroundMeasure ? Application.Current?.Resources.MergedDictionaries.First()["ButtonShadow"] as Shadow
                       : Application.Current?.Resources.MergedDictionaries.First()["NoShadow"] as Shadow;
            }
        }

        /// <summary>
        /// The three button-style properties are computed, so a change of the ground flag must be
        /// announced for each of them.
        /// </summary>
        private void UpdateButtonOpenRadiationGroundMeasure()
        {
            OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureColor));
            OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureBorderColor));
            OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureShadow));
        }

        public bool IsCosmicOnAirMeasure
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public Brush ButtonOpenRadiationPlaneMeasureColor
        {
            get
            {
                if (!IsCosmicOnAirMeasure)
                    return Colors.White;
                else
                    return new SolidColorBrush(Color.FromUint(0xFFF4F6FD));
            }
        }

        public Color ButtonOpenRadiationPlaneMeasureBorderColor
        {
            get
            {
                return !IsCosmicOnAirMeasure ? Application.Current?.Resources.MergedDictionaries.First()["Gray500"] as Color
                       : Application.Current?.Resources.MergedDictionaries.First()["DarkGray100"] as Color;
            }
        }

        public Shadow ButtonOpenRadiationPlaneMeasureShadow
        {
            get
            {
                return !IsCosmicOnAirMeasure ? Application.Current?.Resources.MergedDictionaries.First()["ButtonShadow"] as Shadow
                       : Application.Current?.Resources.MergedDictionaries.First()["NoShadow"] as Shadow;
            }
        }

        private void UpdateButtonOpenRadiationPlaneMeasure()
        {
            OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureColor));
            OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureBorderColor));
            OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureShadow));
        }
        /// <summary>
        /// Keeps the ground and plane flags mutually exclusive. Both button groups and the title
        /// are notified because their styles are computed from these flags.
        /// </summary>
        public void UpdateButtonSelection(bool isSelectedGroundMeasure)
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

        public int ProgressBarMinimum
        {
            get => 0;
        }

        /// <summary>
        /// The count target in count mode, or the step length in seconds in time mode, matching
        /// what the two step routines write to ProgressBarValue.
        /// </summary>
        public int ProgressBarMaximum
        {
            get
            {
                {
                    if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime == false)
                        return new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
                    return new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60;
                }
            }
        }

        public int ProgressBarValue
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        /// <summary>
        /// In count mode this gives progress text such as 30/100; in time mode it is empty.
        /// </summary>
        public string MeasureReliability
        {
            get
            {
                {
                    if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime == false)
                        return ProgressBarValue.ToString() + "/" + new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts.ToString();
                    return "";
                }
            }
        }
        #endregion

        #region List of measures

        public ObservableCollection<Measure> ListOfMeasures
        {
            get => GetValue<ObservableCollection<Measure>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Rebuilds the list from both stored kinds, newest StartDate first. It sets each item's
        /// selection icon opacity (0.1 in selection mode, 0 otherwise) and its type icon, then
        /// refreshes the limit message and the controls that depend on the list being non-empty.
        /// </summary>
        public void GetMeasures(double selectionOpacity = 0)
        {
            ListOfMeasures = new ObservableCollection<Measure>(new VeldeLiaMeasure().Select());
            foreach (OpenRadiationSerialMeasure openRadiationSerialMeasure in new OpenRadiationSerialMeasure().Select())
            {
                ListOfMeasures.Add(openRadiationSerialMeasure);
            }
            // Sorting produces a new collection that replaces the old one, so bindings see a
            // single property change.
            ListOfMeasures = new ObservableCollection<Measure>(ListOfMeasures.OrderByDescending(measure => measure.StartDate));
            foreach (Measure measure in ListOfMeasures)
            {
                measure.SelectionIconOpacity = selectionOpacity;
                if (measure is OpenRadiationSerialMeasure)
                {
                    if (((OpenRadiationSerialMeasure)measure).IsCosmicOnAirMeasure == true)
                        measure.MeasureTypeIcon = "cosmic_on_air_logo.png";
                    else
                        measure.MeasureTypeIcon = "openradiation_logo.png";
                }
                else measure.MeasureTypeIcon = "";
            }

            SetInformationMessage();

            OnPropertyChanged(nameof(IsVisibleSearchBar));
            OnPropertyChanged(nameof(IsVisibleSelectButton));
            OnPropertyChanged(nameof(IsVisibleSortedButton));
        }

        /// <summary>
        /// From 25 to 49 stored measures a count message appears, and at exactly 50 the limit
        /// message appears in red. Any other count clears the text and image but leaves
        /// InformationColor as it was.
        /// </summary>
        public void SetInformationMessage()
        {
            int measureCount = ListOfMeasures.Count;

            if (measureCount >= 25 && measureCount < 50)
            {
                InformationText = AppRes.MeasurePage_Information_HaveCarriedOut + ListOfMeasures.Count + AppRes.MeasurePage_Information_OutOf50Measurement;
                InformationColor = (Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];
                InformationImage = "info.png";
            }
            else if (ListOfMeasures.Count() == 50)
            {
                InformationText = AppRes.MeasurePage_Information_Reached50Measures;
                InformationColor = (Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["VallatraRed"];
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
        #endregion

        #region Select button

        /// <summary>
        /// A plain auto-property, so changes go through ActivateSelectButton and
        /// DesactivateSelectButton, which raise the notifications.
        /// </summary>
        public bool IsEnableButtonSelect { get; private set; }

        public double OpacityButtonSelect
        {
            get
            {
                if (IsEnableButtonSelect)
                    return 1;
                else
                    return 0.5;
            }
        }

        private void ActivateSelectButton()
        {
            IsEnableButtonSelect = true;
            OnPropertyChanged(nameof(IsEnableButtonSelect));
            OnPropertyChanged(nameof(OpacityButtonSelect));
        }

        private void DesactivateSelectButton()
        {
            IsEnableButtonSelect = false;
            OnPropertyChanged(nameof(IsEnableButtonSelect));
            OnPropertyChanged(nameof(OpacityButtonSelect));
        }

        public string SelectionButtonText
        {
            get
            {
                if (!IsSelectionRunning)
                    return AppRes.MeasurePage_Button_Select;
                else
                    return AppRes.MeasurePage_Button_Cancel;
            }
        }

        /// <summary>
        /// Computed from ListOfMeasures, so GetMeasures and DeleteSelectedMeasures announce it
        /// again after the list changes.
        /// </summary>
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
        /// Reloads the list with 0.1 selection icon opacity so the icons appear.
        /// </summary>
        private void StartSelection()
        {
            IsSelectionRunning = true;
            OnPropertyChanged(nameof(SelectionButtonText));
            GetMeasures(0.1);
        }

        /// <summary>
        /// Clears every selection state and reloads the list with hidden icons. StartMeasure calls
        /// this so that no measure starts while selection mode is on.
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

        /// <summary>
        /// Toggles membership, using the Equals of Measure; the action buttons stay visible only
        /// while at least one measure is selected.
        /// </summary>
        public void SelectItem(Measure measure)
        {
            if (SelectedMeasures.Contains(measure))
                SelectedMeasures.Remove(measure);
            else
                SelectedMeasures.Add(measure);
            if (SelectedMeasures.Any() == true)
            {
                AreVisibleActionsButtons = true;
            }
            else
            {
                AreVisibleActionsButtons = false;
            }
        }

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
        /// Precondition: any item that is not a VeldeLiaMeasure is cast to
        /// OpenRadiationSerialMeasure and throws otherwise. A serial's steps are deleted by serial
        /// index before the serial itself, and afterwards the list and the controls that depend on
        /// it are refreshed.
        /// </summary>
        public void DeleteSelectedMeasures()
        {
            foreach (Measure measure in SelectedMeasures)
            {
                if (measure is VeldeLiaMeasure)
                {
                    (measure as VeldeLiaMeasure).Delete();
                }
                else
                {
                    OpenRadiationSerialMeasure serialMeasure = (OpenRadiationSerialMeasure)measure;
                    foreach (OpenRadiationMeasure openRadiationMeasure in new OpenRadiationMeasure().SelectBySerialMeasureId(serialMeasure.Index))
                    {
                        openRadiationMeasure.Delete();

                    }
                    serialMeasure.Delete();

                }

            }
            SelectedMeasures.Clear();
            StopSelection();
            SetInformationMessage();

            OnPropertyChanged(nameof(IsVisibleSearchBar));
            OnPropertyChanged(nameof(IsVisibleSelectButton));
            OnPropertyChanged(nameof(IsVisibleSortedButton));
        }

        #endregion

        #region Sorted button

        /// <summary>
        /// The setter also notifies the two colors computed from this flag.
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

        public Color SortedButtonColor
        {
            get
            {
                if (!IsSortedList)
                    return Colors.Transparent;
                else
                        return (Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"];
            }
        }

        public Color SortedButtonTextColor
        {
            get
            {
                if (!IsSortedList)
                    return (Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"];
                else
                    return Colors.White;
            }
        }

        public bool IsVisibleSortedButton
        {
            get => ListOfMeasures.Any();
        }
        #endregion

        #region Search bar

        public string SearchBarText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public bool IsVisibleClearEntryButton
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Setting the property and then notifying by hand makes the visibility change announced
        /// even when the value is unchanged.
        /// </summary>
        public void UpdateClearEntryButtonVisibility(bool isVisible)
        {
            IsVisibleClearEntryButton = isVisible;
            OnPropertyChanged(nameof(IsVisibleClearEntryButton));
        }

        public bool IsVisibleSearchBar
        {
            get => ListOfMeasures.Any();
        }

        #endregion

        #region Send to vallatra-web

        public bool IsVisibleButtonSendToVallatraWeb
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Sends only selected VeldeLiaMeasure items whose IsSend is false, one at a time and in
        /// selection order; OpenRadiation serials are skipped. In both branches selection ends
        /// before the snackbar reports the outcome.
        /// </summary>
        public async Task SendAllMeasureToVallatraWeb()
        {
            IEnumerable<Measure> selectedMeasuresNotSend = SelectedMeasures.Where(m => m.IsSend == false && m is VeldeLiaMeasure);

            if (selectedMeasuresNotSend.Any())
            {
                foreach (Measure measure in selectedMeasuresNotSend)
                {
                    await VallatraWebService.Instance.SendMeasure((VeldeLiaMeasure)measure);
                }

                StopSelection();
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.MeasuresPageDesktop_Toast_SendMeasureOver);
            }
            else
            {
                StopSelection();
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.MeasuresPageDesktop_Toast_NoMeasureToSend);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
