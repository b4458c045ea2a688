/*
 * Runs the measurement page of the mobile app. It starts and stops measures of four kinds, chosen
 * by the stored MeasureSettings, and lists the saved measures so they can be selected, deleted or
 * uploaded. Each running measure is driven by a dispatcher timer that ticks once per second,
 * refreshes the averages and the clock digits, and ends through MeasureService or
 * OpenRadiationMeasureService. An OpenRadiation series runs two timers at once: a per-measure
 * timer that restarts after each finished measure, and a series timer that ends the whole series
 * after a maximum number of hours. The fields timer, startValue and totalDurationMeasure are
 * shared by every measure kind, so only one measure may run at a time.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.Views;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels
{
    public class MeasurePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Per-measure timer, shared by the finite, free-time and OpenRadiation modes; each start
        /// creates a new timer and stores it here, so the stop methods can only reach the latest
        /// one.
        /// </summary>
        private IDispatcherTimer? timer;
        /// <summary>
        /// Series timer used only by OpenRadiation measures; it counts total series time and ends
        /// the series at the maximum duration.
        /// </summary>
        private IDispatcherTimer? durationTimer;

        /// <summary>
        /// Measures ticked by the user in selection mode; SelectItem toggles membership, and
        /// StopSelection and DeleteSelectedMeasures empty it.
        /// </summary>
        public ObservableCollection<Measure> SelectedMeasures = new ObservableCollection<Measure>();

        /// <summary>
        /// Shared instance built when the type is first used, so the constructor's reset sequence
        /// runs once for it.
        /// </summary>
        public static MeasurePageViewModel Instance { get; } = new MeasurePageViewModel();

        /// <summary>
        /// Copied from the settings rows when a measure starts; the switch in StartMeasure reads it
        /// to pick the timer mode.
        /// </summary>
        private MeasureType measureType;
        /// <summary>
        /// Countdown length in seconds for finite measures, copied from the settings at start.
        /// </summary>
        private int measureTime;
        /// <summary>
        /// Remaining seconds of a finite measure; DecreaseTimer lowers it by one per tick.
        /// </summary>
        private int duration;
        /// <summary>
        /// Elapsed seconds passed to the services and to the average calculations when a measure
        /// ends; every timer mode writes it.
        /// </summary>
        public int totalDurationMeasure = 0;
        /// <summary>
        /// Tick counter for the free-time and OpenRadiation per-measure timers; each of those
        /// starts resets it to 1.
        /// </summary>
        public int startValue = 0;
        /// <summary>
        /// Free-time measures stop when startValue reaches this many seconds, which is 4 hours (4 ×
        /// 3600).
        /// </summary>
        private const int MaxTimeMeasure = 14400;
        /// <summary>
        /// Target length in seconds of one OpenRadiation time measure: the setting in minutes times
        /// 60, for example 5 minutes gives 300.
        /// </summary>
        private int _openRadiationTimeMeasureDuration;
        /// <summary>
        /// Elapsed seconds of the whole OpenRadiation series. It feeds the clock digits, the series
        /// limit and the background-restrictions alert.
        /// </summary>
        private int _startOpenRadiationMeasureDuration;

        #region BASE

        /// <summary>
        /// Puts the page in its idle state: any running measure is stopped and all areas are
        /// hidden, the saved list is loaded, selection is enabled, ground measure is chosen by
        /// default and the OpenRadiation buttons follow the current settings.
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
        
        #region MEASURE RUNNING

        public bool IsVisibleMeasureRunningArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public ObservableCollection<OpenRadiationMeasure>? ListOfMeasuresOpenRadiation
        {
            get => GetValue<ObservableCollection<OpenRadiationMeasure>?>();
            set => SetValue(value);
        }

        /// <summary>
        /// Ends a finite, instant or free-time measure. The timer is stopped only if one exists and
        /// is running, which is the case for the instant mode that never creates one. The final
        /// averages are computed from totalDurationMeasure before MeasureService.EndMeasure
        /// receives the same duration, then the page returns to the new-measure area and selection
        /// is enabled again.
        /// </summary>
        public void StopMeasure()
        {
            if(timer != null && timer.IsRunning)
            {
                timer.Stop();
                UpdateTimerValue(0);
            }
            UpdateDatasAverage(totalDurationMeasure);
            RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea = true;
            IsVisibleNewMeasureArea = true;
            IsVisibleMeasureRunningArea = false;
            IsVisibleOpenRadiationMeasureRunningArea = false;
            AverageCountRateMeasureInProgressValue = null;
            AverageDoseRateMeasureInProgressValue = null;
            MeasureService.Instance.EndMeasure(totalDurationMeasure);
            ActivateSelectButton();
        }

        #endregion

        #region NEW MEASURE

        public bool IsVisibleNewMeasureArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Computed on every read from the first settings row. It gives the plane title when
        /// OpenRadiation mode is set and IsCosmicOnAirMeasure is true, the ground title in
        /// OpenRadiation mode otherwise, and the generic title in any other mode. Because nothing
        /// is stored, callers must raise a change notification after changing the mode or the
        /// plane/ground choice.
        /// </summary>
        public string NewMeasureAreaTitle
        {
            get
            {
                if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
                {
                    if(IsCosmicOnAirMeasure)
                    {
                        return AppRes.StartMeasureArea_Title_NewMeasureOnPlane;
                    }
                    else
                    {
                        return AppRes.StartMeasureArea_Title_NewMeasureOnGround;
                    }
                }
                else
                {
                    return AppRes.StartMeasureArea_Title_NewMeasure;
                }
            }
        }

        /// <summary>
        /// Target of one OpenRadiation measure as shown on screen: the count goal in count mode,
        /// otherwise the time goal in minutes (not seconds).
        /// </summary>
        public int DurationOpenRadiationMeasure
        {
            get
            {
                if(!new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
                {
                    return new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
                }
                return new MeasureSettings().SelectFirst().OpenRadiationMeasureTime;
            }
        }

        /// <summary>
        /// Unit label matching DurationOpenRadiationMeasure: a localized counts label in count
        /// mode, " mn" in time mode.
        /// </summary>
        public string UnityDurationOpenRadiationMeasure
        {
            get
            {
                if(!new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
                {
                    return AppRes.OpenRadiationMeasureRunning_Unity_Counts;
                }
                return " mn";
            }
        }

        /// <summary>
        /// Logo for the chosen OpenRadiation variant: the ground logo when the ground button is
        /// selected, the cosmic-on-air logo otherwise.
        /// </summary>
        public string ImageMeasureType
        {
            get
            {
                if (!IsSelectedButtonOpenRadiationGroundMeasure)
                {
                    return "cosmic_on_air_logo.png";
                }
                return "openradiation_logo.png";
            }
        }

        /// <summary>
        /// Series length limit in hours; IncreaseDurationTimer multiplies it by 3600 to compare
        /// against elapsed seconds.
        /// </summary>
        public int MaxDurationOpenRadiationMeasure => new MeasureSettings().SelectFirst().OpenRadiationMeasureSerieMaxDuration;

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

        public string? AverageCountRateMeasureInProgressValue
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string? AverageDoseRateMeasureInProgressValue
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Recomputes the running averages for non-OpenRadiation measures from MeasureService's
        /// rate lists over the given number of seconds. The title and value follow the count-rate
        /// or dose-rate button, and if both flags were true the dose-rate branch runs second and
        /// wins. An empty list shows a zero placeholder instead of the computed value. The
        /// cumulative dose is derived from the dose-rate average and the same duration, then
        /// formatted with its unit.
        /// </summary>
        public void UpdateDatasAverage(int duration)
        {
            var countRateAverage = MeasureComputer.Instance.CalculateCountRateAverage(MeasureService.Instance.ListOfCountRate, duration);
            var doseRateAverage = MeasureComputer.Instance.CalculateDoseRateAverage(MeasureService.Instance.ListOfDoseRate, duration);

            if (RealTimeDatasViewModel.Instance.IsSelectedButtonCountRate)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
                AverageMeasureInProgressValue = MeasureService.Instance.ListOfCountRate.Count == 0 ? "0.00 cps" : $"{countRateAverage.SetCountRateUnity().Item1} {countRateAverage.SetCountRateUnity().Item2}";
            }
            if (RealTimeDatasViewModel.Instance.IsSelectedButtonDoseRate)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
                AverageMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 ? "0.00 µSv/h" : $"{doseRateAverage.SetDoseRateUnity().Item1} {doseRateAverage.SetDoseRateUnity().Item2}";
            }
        
            CumulativeDoseMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 ? "0.00 µSv" : $"{MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item1} {MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item2}";        
        }

        /// <summary>
        /// Shows the sensor's current count rate or dose rate, rounded to 2 decimals and converted
        /// to a display unit. It reads GlobalSession's sensor directly and does not touch the
        /// stored lists, unlike the average methods.
        /// </summary>
        public void UpdateRealTimeDatasOpenRadiation()
        {
            if (RealTimeDatasViewModel.Instance.IsSelectedButtonCountRate)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_CountRate;
                AverageMeasureInProgressValue = $"{Math.Round((double) GlobalSession.Instance.Sensor?.CountRate!, 2).SetCountRateUnity().Item1} {Math.Round((double)GlobalSession.Instance.Sensor?.CountRate!, 2).SetCountRateUnity().Item2}";
            }
            if(RealTimeDatasViewModel.Instance.IsSelectedButtonDoseRate)
            {
                AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_DoseRate;
                AverageMeasureInProgressValue = $"{Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2).SetDoseRateUnity().Item1} {Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2).SetDoseRateUnity().Item2}";
            }
        }

        /// <summary>
        /// These properties are computed from settings on each read, so a notification is raised
        /// for each one to make the bindings read them again before an OpenRadiation series starts.
        /// </summary>
        private void UpdateOpenRadiationMeasureRunningArea()
        {
            OnPropertyChanged("DurationOpenRadiationMeasure");
            OnPropertyChanged("UnityDurationOpenRadiationMeasure");
            OnPropertyChanged("MaxDurationOpenRadiationMeasure");
            OnPropertyChanged("ProgressBarMinimum");
            OnPropertyChanged("ProgressBarMaximum");
            OnPropertyChanged("ImageMeasureType");
        }

        #endregion

        #region OPEN RADIATION MEASURE AREA

        public bool IsVisibleOpenRadiationMeasureRunningArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Writes the OpenRadiation averages into the shared RealTimeDatasViewModel, with the value
        /// and the unit in separate properties. The averages come from
        /// OpenRadiationMeasureService's lists over the given seconds. An empty list shows "--,--"
        /// with the default unit cps or µSv/h. The running title is set only when OpenRadiation
        /// mode is active and GlobalSession reports a started measure, and is cleared otherwise.
        /// </summary>
        public void UpdateDoseRateAverageOrCountRateVisibility(int duration)
        {
            var countRateAverage = MeasureComputer.Instance.CalculateCountRateAverage(OpenRadiationMeasureService.Instance.ListOfCountRate, duration);
            var doseRateAverage = MeasureComputer.Instance.CalculateDoseRateAverage(OpenRadiationMeasureService.Instance.ListOfDoseRate, duration);

            if(RealTimeDatasViewModel.Instance.IsSelectedButtonCountRate)
            {
                RealTimeDatasViewModel.Instance.AreaTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
                RealTimeDatasViewModel.Instance.DatasValue = OpenRadiationMeasureService.Instance.ListOfCountRate.Count == 0 ? "--,--" : $"{countRateAverage.SetCountRateUnity().Item1}";
                RealTimeDatasViewModel.Instance.DatasUnity = OpenRadiationMeasureService.Instance.ListOfCountRate.Count == 0 ? "cps" : $"{countRateAverage.SetCountRateUnity().Item2}";

            }
            if(RealTimeDatasViewModel.Instance.IsSelectedButtonDoseRate)
            {
                RealTimeDatasViewModel.Instance.AreaTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
                RealTimeDatasViewModel.Instance.DatasValue = OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0 ? "--,--" : $"{doseRateAverage.SetDoseRateUnity().Item1}";
                RealTimeDatasViewModel.Instance.DatasUnity = OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0 ? "µSv/h" : $"{doseRateAverage.SetDoseRateUnity().Item2}";
            }

            if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted == true)
            {
                RealTimeDatasViewModel.Instance.OpenRadiationTextTitle = AppRes.RealTimeDatasDesktop_Title_OnRunningMeasure;
            }
            else
            {
                RealTimeDatasViewModel.Instance.OpenRadiationTextTitle = "";
            }
        }

        #endregion

        #region START/STOP MEASURE

        /// <summary>
        /// Entry point for a new measure. It refuses to start once 50 saved measures exist and
        /// opens the limit dialog instead. The service starts first and the averages are shown at
        /// zero, then selection is cleared and disabled, the mode is read from the settings and the
        /// matching starter runs. Only the instant mode is awaited; the timer modes return at once
        /// and run from timer ticks.
        /// </summary>
        public async Task StartMeasure()
        {
            if (ListOfMeasures.Count < 50)
            {
                if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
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
                UpdateTimerValue(0);
                StopSelection();
                DesactivateSelectButton();
                // If there are several settings rows, the loop leaves the values of the last row.
                foreach (var _measureSettings in new MeasureSettings().Select())
                {
                    measureType = _measureSettings.MeasureType;
                    measureTime = _measureSettings.MeasureTime;
                }
                
                // The two running areas are mutually exclusive: OpenRadiation has its own area and
                // every other mode shares the generic one.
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
                    // Any unknown mode value falls back to a finite measure.
                    default:
                        StartFiniteMeasure();
                        break;
                };
            }
            else
            {
                NumberMeasureAlertDialogViewModel.Instance.OpenDialog();
            }
        }

        /// <summary>
        /// Starts a countdown measure from measureTime. For example, measureTime 60 shows 00:01:00,
        /// then 60 ticks lower duration to 0 while totalDurationMeasure rises to 60, and the 61st
        /// tick stops the measure.
        /// </summary>
        private void StartFiniteMeasure()
        {
            duration = measureTime;
            totalDurationMeasure = 0;
            UpdateTimerValue(duration);
            timer = Application.Current!.Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (s, e) => DecreaseTimer();
            timer.Start();
        }

        /// <summary>
        /// Timer tick for finite measures. The averages use the elapsed count, while the clock
        /// shows the remaining count.
        /// </summary>
        private void DecreaseTimer()
        {
            if (duration > 0)
            {
                duration--;
                totalDurationMeasure++;
                UpdateDatasAverage(totalDurationMeasure);
                UpdateTimerValue(duration);
            }
            else
            {
                StopMeasure();
            }
        }

        /// <summary>
        /// An instant measure is recorded as 1 second. It waits one second without a timer and then
        /// ends through StopMeasure.
        /// </summary>
        private async Task StartInstantMeasure()
        {
            totalDurationMeasure = 1;
            await Task.Delay(1000);
            StopMeasure();
        }

        /// <summary>
        /// Starts an open-ended count-up measure. startValue begins at 1, so the first tick shows
        /// 00:00:01.
        /// </summary>
        private void StartFreeTimeMeasure()
        {
            startValue = 1;
            timer = Application.Current!.Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (s, e) => IncreaseTimer();
            timer.Start();
        }

        /// <summary>
        /// Timer tick for free-time measures. It shows and averages the current second, then
        /// advances, so totalDurationMeasure is always one ahead of the displayed value. When
        /// startValue reaches 14400 the next tick computes the final averages and stops the
        /// measure.
        /// </summary>
        private void IncreaseTimer()
        {
            if (startValue < MaxTimeMeasure)
            {
                UpdateTimerValue(startValue);
                UpdateDatasAverage(startValue);
                startValue++;
                totalDurationMeasure = startValue;
            }
            else
            {
                UpdateDatasAverage(totalDurationMeasure);               
                StopMeasure();
            }
        }

        public bool AlertBackgroundRestrictionsIsVisible
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Prepares and starts an OpenRadiation series. A fresh result collection is created, so
        /// the stop button starts disabled and half transparent. The per-measure duration is
        /// converted from minutes to seconds, the start date is recorded, and either the time or
        /// the count timer is started. The series timer is started as well.
        /// </summary>
        private void StartOpenRadiationMeasure()
        {
            UpdateOpenRadiationMeasureRunningArea();
            ListOfMeasuresOpenRadiation = new ObservableCollection<OpenRadiationMeasure>();
            IsVisibleCancelMeasureButton = true;
            GraphsPageViewModel.Instance.InitOpenRadiationDoseRateChart();
            OpacityStopButton = 0.5;
            UpdateStopButton();
            _openRadiationTimeMeasureDuration = (new MeasureSettings().SelectFirst().OpenRadiationMeasureTime) * 60;
            IsVisibleNumberOfMeasure = false;
            IsVisibleFirstMeasure = true;
            OpenRadiationMeasureStartDate = DateTime.Now;
            NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
            if(new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
            {
                StartOpenRadiationTimeMeasureTimer();
            }
            else
            {
                StartOpenRadiationCountMeasureTimer();
            }
            StartOpenRadiationMeasureDurationTimer();
        }

        #region OPEN RADIATION TIME MEASURE
        /// <summary>
        /// Starts one time-based OpenRadiation measure. startValue restarts at 1 for each measure
        /// in the series.
        /// </summary>
        private void StartOpenRadiationTimeMeasureTimer()
        {
            startValue = 1;
            timer = Application.Current!.Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (s, e) => MeasureTimer();
            timer.Start();
        }

        /// <summary>
        /// Begins the next measure of the series: the service starts a new measure before a new
        /// tick timer is created.
        /// </summary>
        private void RestartOpenRadiationTimeMeasure()
        {
            OpenRadiationMeasureService.Instance.StartMeasure();
            StartOpenRadiationTimeMeasureTimer();
        }

        /// <summary>
        /// Tick for time-based OpenRadiation measures; as an event handler it is async void. While
        /// startValue is below the target, the progress bar shows the current second before the
        /// increment, so with a 300 s target it goes from 1 up to 299. When the target is reached
        /// the timer is stopped, the finished measure is ended and awaited, the measure count and
        /// cumulative dose are refreshed, and the next measure is started. The stop button becomes
        /// fully opaque once a measure has completed.
        /// </summary>
        private async void MeasureTimer()
        {
            if (startValue < _openRadiationTimeMeasureDuration)
            {
                ProgressBarValue = startValue;
                startValue++;
                UpdateDoseRateAverageOrCountRateVisibility(startValue);
                totalDurationMeasure = startValue;
                OnPropertyChanged("MeasureReliability");
                // The background-restrictions alert shows once the series has run at least 7000
                // seconds while the current measure has gathered fewer than 50 counts.
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50 ? true : false;
            }
            else
            {
                if (timer != null && timer.IsRunning)
                {
                    timer.Stop();
                }
                // The measure ends with startValue as its duration; the cumulative dose read just
                // after comes from the service's MeasureInProgress.
                await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(startValue);
                NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;                
                IsVisibleFirstMeasure = false;
                CumulativeDoseMeasureInProgressValue = $"{OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1} {OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2}";
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50 ? true : false;
                IsVisibleNumberOfMeasure = true;
                UpdateDoseRateAverageOrCountRateVisibility(startValue);
                RestartOpenRadiationTimeMeasure();
                OpacityStopButton = 1;
                OnPropertyChanged("IsEnableStopMeasureButton");
                OnPropertyChanged("OpacityStopButton");
            } 
        }

        #endregion

        #region OPEN RADIATION COUNT MEASURE
        /// <summary>
        /// Starts one count-based OpenRadiation measure. Ticks still happen every second, but
        /// completion depends on the service's count total, not on time.
        /// </summary>
        private void StartOpenRadiationCountMeasureTimer()
        {
            startValue = 1;
            timer = Application.Current!.Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (s, e) => IncreaseCountMeasureTimer();
            timer.Start();
        }

        /// <summary>
        /// Tick for count-based OpenRadiation measures. Until the service's count total reaches the
        /// count goal, the progress bar mirrors that total and startValue counts seconds for the
        /// averages. At the goal the timer stops, the measure is ended with startValue as its
        /// duration, the results are refreshed and the next measure is started. The alert flag is
        /// notified again at the end of every tick.
        /// </summary>
        private async void IncreaseCountMeasureTimer()
        {
            if (OpenRadiationMeasureService.Instance.TotalOfCOunts < new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts)
            {
                startValue++;
                // The count total is cast to int for the progress bar, whose maximum is the count
                // goal in this mode.
                ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
                OnPropertyChanged("MeasureReliability");
                UpdateDoseRateAverageOrCountRateVisibility(startValue);
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50 ? true : false;
            }
            else
            {
                if (timer != null && timer.IsRunning)
                {
                    timer.Stop();
                }
                ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
                await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(startValue);
                NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
                CumulativeDoseMeasureInProgressValue = $"{OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1} {OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2}"; 
                UpdateDoseRateAverageOrCountRateVisibility(startValue);
                IsVisibleNumberOfMeasure = true;
                IsVisibleFirstMeasure = false;
                OpacityStopButton = 1;
                RestartOpenRadiationCountsMeasure();
                UpdateStopButton();
                UpdateDoseRateAverageOrCountRateVisibility(startValue);
                AlertBackgroundRestrictionsIsVisible = _startOpenRadiationMeasureDuration >= 7000 && OpenRadiationMeasureService.Instance.TotalOfCOunts < 50 ? true : false;
            }
            OnPropertyChanged(nameof(AlertBackgroundRestrictionsIsVisible));
        }

        /// <summary>
        /// Count-mode counterpart of RestartOpenRadiationTimeMeasure: the service starts again,
        /// then a new count timer is created with startValue back at 1.
        /// </summary>
        private void RestartOpenRadiationCountsMeasure()
        {
            OpenRadiationMeasureService.Instance.StartMeasure();
            StartOpenRadiationCountMeasureTimer();
        }

        #endregion

        #region OPEN RADIATION DURATION MEASURE TIME
        /// <summary>
        /// Starts the series clock at 1 second. This timer, not the per-measure one, drives the
        /// clock digits during an OpenRadiation series.
        /// </summary>
        private void StartOpenRadiationMeasureDurationTimer()
        {
            _startOpenRadiationMeasureDuration = 1;
            durationTimer = Application.Current!.Dispatcher.CreateTimer();
            durationTimer.Interval = TimeSpan.FromSeconds(1);
            durationTimer.Tick += (s, e) => IncreaseDurationTimer();
            durationTimer.Start();
        }

        /// <summary>
        /// Series tick. The comparison is inclusive, so with a 2-hour limit (7200 s) the counter
        /// reaches 7201 and the following tick ends the series through StopOpenRadiationMeasure.
        /// </summary>
        private void IncreaseDurationTimer()
        {
            if (_startOpenRadiationMeasureDuration <= (MaxDurationOpenRadiationMeasure*3600))
            {
                UpdateTimerValue(_startOpenRadiationMeasureDuration);
                _startOpenRadiationMeasureDuration++;
                totalDurationMeasure = _startOpenRadiationMeasureDuration;
            }
            else
            {
                StopOpenRadiationMeasure();
            }
        }

        #endregion

        /// <summary>
        /// True only when at least one result is in ListOfMeasuresOpenRadiation; a null collection
        /// gives false, because the lifted comparison null &gt; 0 is false.
        /// </summary>
        public bool IsEnableStopMeasureButton => ListOfMeasuresOpenRadiation?.Count > 0 ? true : false;

        public double OpacityStopButton
        {
            get => GetValue<double>();
            set => SetValue(value);
        }

        /// <summary>
        /// IsEnableStopMeasureButton is computed, so the binding must be told to read it again
        /// after the result collection or the opacity changes.
        /// </summary>
        private void UpdateStopButton()
        {
            OnPropertyChanged("IsEnableStopMeasureButton");
            OnPropertyChanged("OpacityStopButton");
        }

        public bool IsVisibleCancelMeasureButton
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Ends the whole OpenRadiation series. Both timers are stopped if running, and the page
        /// returns to the new-measure area with the progress and the running values cleared. The
        /// series is closed in OpenRadiationMeasureService using the series elapsed seconds, then
        /// selection is enabled again and the OpenRadiation buttons and the average display are
        /// refreshed.
        /// </summary>
        public void StopOpenRadiationMeasure()
        {
            if (timer != null && timer.IsRunning)
            {
                timer.Stop();
            }

            if(durationTimer != null && durationTimer.IsRunning) 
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
            OpenRadiationMeasureService.Instance.EndOpenRadiationSerial(_startOpenRadiationMeasureDuration);
            ActivateSelectButton();
            IsVisibleCancelMeasureButton = false;
            SetOpenRadiationMeasurePage();
            UpdateDoseRateAverageOrCountRateVisibility(startValue);
            RealTimeDatasViewModel.Instance.SetAreaTitle();
            RealTimeDatasViewModel.Instance.SetAreaTitle();
        }

        /// <summary>
        /// Abandons an OpenRadiation series. It stops both timers and resets the page like
        /// StopOpenRadiationMeasure, but does not call EndOpenRadiationSerial. Instead it clears
        /// GlobalSession's started flag and the service's average-evolution values itself, and
        /// blanks the running title.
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
            RealTimeDatasViewModel.Instance.SetAreaTitle();
            OpenRadiationMeasureService.Instance.CountRateAverageEvolution = 0;
            OpenRadiationMeasureService.Instance.DoseRateAverageEvolution = 0;
            RealTimeDatasViewModel.Instance.OpenRadiationTextTitle = "";
        }

        public string  TimerHourValue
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
        /// Splits a number of seconds into two-digit hour, minute and second strings; for example
        /// 3725 gives "01", "02", "05". TimeSpan.Hours drops whole days, so 90000 s (25 h) shows
        /// "01" in the hour digits.
        /// </summary>
        private void UpdateTimerValue(int value)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(value);
            TimerHourValue = timeSpan.Hours.ToString("00");
            TimerMinuteValue = timeSpan.Minutes.ToString("00");
            TimerSecondesValue = timeSpan.Seconds.ToString("00");
            OnPropertyChanged(nameof(TimerHourValue));
            OnPropertyChanged(nameof(TimerMinuteValue));
            OnPropertyChanged(nameof(TimerSecondesValue));
        }

        #endregion

        #region NAVIGATION

        /// <summary>
        /// Shows the new-measure area once a device is available and refreshes the OpenRadiation
        /// buttons, which need a sensor to be visible.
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
        /// Ends any running measure with the stop method for the configured mode, then hides every
        /// measure area. In OpenRadiation mode the service lists are reset after the stop and the
        /// averages are shown again for zero seconds.
        /// </summary>
        public void DisconnectToDevices()
        {
            if(GlobalSession.Instance.IsMeasureStarted)
            {
                if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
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

        /// <summary>
        /// The OpenRadiation ground and plane buttons show only in OpenRadiation mode with a
        /// connected sensor.
        /// </summary>
        public void SetOpenRadiationMeasurePage()
        {
            AreVisibleMeasureOpenRadiationButtons = new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.Sensor != null ? true : false;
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
        /// The selected button gets a pale solid fill and the unselected one plain white; the
        /// border and shadow getters below follow the same flag.
        /// </summary>
        public Brush? ButtonOpenRadiationGroundMeasureColor
        {
            get
            {
                if (!IsSelectedButtonOpenRadiationGroundMeasure)
                {
                    return Colors.White;
                }
                return new SolidColorBrush(Color.FromUint(0xFFEBFDFD));
            }
        }

        public Color? ButtonOpenRadiationGroundMeasureBorderColor
        {
            get
            {
                // Resources come from the first merged dictionary: Gray500 border when not
                // selected, DarkGray100 when selected.
                return (Color?)(!IsSelectedButtonOpenRadiationGroundMeasure ? Application.Current?.Resources.MergedDictionaries.First()["Gray500"] : Application.Current?.Resources.MergedDictionaries.First()["DarkGray100"]);
            }
        }

        public Shadow? ButtonOpenRadiationGroundMeasureShadow
        {
            get
            {
                // The shadow goes only on the unselected button, so the selected one looks
                // pressed.
                return (Shadow?)(!IsSelectedButtonOpenRadiationGroundMeasure ? Application.Current?.Resources.MergedDictionaries.First()["ButtonShadow"] : Application.Current?.Resources.MergedDictionaries.First()["NoShadow"]);
            }
        }

        private void UpdateButtonOpenRadiationGroundMeasure()
        {
            OnPropertyChanged("ButtonOpenRadiationGroundMeasureColor");
            OnPropertyChanged("ButtonOpenRadiationGroundMeasureBorderColor");
            OnPropertyChanged("ButtonOpenRadiationGroundMeasureShadow");
        }

        /// <summary>
        /// Plane (cosmic-on-air) choice; UpdateButtonSelection always sets it opposite to the
        /// ground flag.
        /// </summary>
        public bool IsCosmicOnAirMeasure
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public Brush? ButtonOpenRadiationPlaneMeasureColor
        {
            get
            {
                if (!IsCosmicOnAirMeasure)
                {
                    return Colors.White;
                }
                return new SolidColorBrush(Color.FromUint(0xFFEBFDFD));
            }
        }

        public Color? ButtonOpenRadiationPlaneMeasureBorderColor
        {
            get
            {
                return (Color?)(!IsCosmicOnAirMeasure ? Application.Current?.Resources.MergedDictionaries.First()["Gray500"] : Application.Current?.Resources.MergedDictionaries.First()["DarkGray100"]);
            }
        }

        public Shadow? ButtonOpenRadiationPlaneMeasureShadow
        {
            get
            {
                return (Shadow?)(!IsCosmicOnAirMeasure ? Application.Current?.Resources.MergedDictionaries.First()["ButtonShadow"] : Application.Current?.Resources.MergedDictionaries.First()["NoShadow"]);
            }
        }

        private void UpdateButtonOpenRadiationPlaneMeasure()
        {
            OnPropertyChanged("ButtonOpenRadiationPlaneMeasureColor");
            OnPropertyChanged("ButtonOpenRadiationPlaneMeasureBorderColor");
            OnPropertyChanged("ButtonOpenRadiationPlaneMeasureShadow");
        }

        /// <summary>
        /// Selects ground or plane, keeping exactly one of the two flags true. Both button styles
        /// and the area title are refreshed because they are all computed from these flags.
        /// </summary>
        public void UpdateButtonSelection(bool isSelectedGroundMeasure)
        {
            if(isSelectedGroundMeasure)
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
            OnPropertyChanged("NewMeasureAreaTitle");
        }

        /// <summary>
        /// Progress range for the running OpenRadiation area: 0 up to the count goal in count mode,
        /// or up to the measure time in seconds (minutes × 60) in time mode, the same target
        /// MeasureTimer uses.
        /// </summary>
        public int ProgressBarMinimum => 0;

        public int ProgressBarMaximum
        {
            get 
            { 
                if(!new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
                {
                    return new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
                }
                return new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60;
            }
        }

        public int ProgressBarValue
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        /// <summary>
        /// Progress text shown only in count mode, as counts gathered over the goal, for example
        /// "37/100"; in time mode it is empty.
        /// </summary>
        public string MeasureReliability
        {
            get
            {
                if(!new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
                {
                    return ProgressBarValue.ToString() + "/" + new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts.ToString();
                }
                return "";
            }
        }

        #endregion

        #region LIST OF MEASURES

        public ObservableCollection<Measure> ListOfMeasures
        {
            get => GetValue<ObservableCollection<Measure>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Rebuilds the saved-measure list from both stores: standard measures and OpenRadiation
        /// series, each series cast to Measure. They are ordered newest first by StartDate, and the
        /// collection is replaced instead of edited so the bound list refreshes. Each item gets the
        /// given selection icon opacity (0.1 in selection mode, 0 otherwise) and a logo that marks
        /// plane series, ground series, or none for standard measures.
        /// </summary>
        public void GetMeasures(double selectionOpacity = 0)
        {
            ListOfMeasures = new ObservableCollection<Measure>(new VeldeLiaMeasure().Select());

            foreach (var measure in new OpenRadiationSerialMeasure().Select())
            {
                ListOfMeasures.Add((Measure)measure);
            }

            ListOfMeasures = new ObservableCollection<Measure>(ListOfMeasures.OrderByDescending(measure => measure.StartDate));

            foreach (var measure in ListOfMeasures)
            {
                measure.SelectionIconOpacity = selectionOpacity;
                if (measure is OpenRadiationSerialMeasure)
                {
                    if (((OpenRadiationSerialMeasure)measure).IsCosmicOnAirMeasure == true)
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
            // The search bar, select and sort buttons are computed from the list, so they must be
            // notified after it is replaced.
            SetInformationMessage();

            OnPropertyChanged(nameof(IsVisibleSearchBar));
            OnPropertyChanged(nameof(IsVisibleSelectButton));
            OnPropertyChanged(nameof(IsVisibleSortedButton));

        }

        /// <summary>
        /// Warns when the 50-measure limit that StartMeasure enforces comes near. From 25 to 49
        /// measures it shows a gray note with the count; at exactly 50 it shows a red limit
        /// message; any other count clears the text and image but leaves InformationColor as it
        /// was.
        /// </summary>
        public void SetInformationMessage()
        {
            if (ListOfMeasures.Count >= 25 && ListOfMeasures.Count < 50)
            {
                InformationText = AppRes.MeasurePage_Information_HaveCarriedOut + ListOfMeasures.Count + AppRes.MeasurePage_Information_OutOf50Measurement;
                InformationColor = (Color)Application.Current?.Resources.MergedDictionaries.First()["DarkGray500"]!;
                InformationImage = "info.png";
            }
            else
            {
                if (ListOfMeasures.Count() == 50)
                {
                    InformationText = AppRes.MeasurePage_Information_Reached50Measures;
                    InformationColor = (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraRed"]!;
                    InformationImage = "info_red.png";
                }
                else
                {
                    InformationText = "";
                    InformationImage = "";
                }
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

        #region SELECTION

        /// <summary>
        /// Set only through ActivateSelectButton and DesactivateSelectButton, which also notify the
        /// opacity computed from it.
        /// </summary>
        public bool IsEnableButtonSelect { get; private set; }

        /// <summary>
        /// A disabled select button is drawn at half opacity.
        /// </summary>
        public double OpacityButtonSelect
        {
            get
            {
                if (!IsEnableButtonSelect)
                {
                    return 0.5;
                }
                return 1;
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
                {
                    return AppRes.MeasurePage_Button_Select;
                }
                return AppRes.MeasurePage_Button_Cancel;
            }
        }

        /// <summary>
        /// Select, sort and search controls show only when there is at least one saved measure.
        /// </summary>
        public bool IsVisibleSelectButton => ListOfMeasures.Any();

        public bool IsSelectionRunning
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Reloading with 0.1 opacity makes the selection icons faintly visible on every item.
        /// </summary>
        private void StartSelection()
        {
            IsSelectionRunning = true;
            OnPropertyChanged(nameof(SelectionButtonText));
            GetMeasures(0.1);
        }

        /// <summary>
        /// Leaves selection mode: clears the selection, hides the action buttons and the upload
        /// button, unticks select-all and reloads the list with the icons hidden. StartMeasure also
        /// calls it so no selection stays active during a measure.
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
            {
                StopSelection();
            }
            else
            {
                StartSelection();
            }
        }

        /// <summary>
        /// Toggles one measure in the selection. The action buttons show whenever something is
        /// selected, and the upload button additionally needs at least one stored VallatraWeb
        /// licence.
        /// </summary>
        public void SelectItem(Measure measure)
        {
            if (SelectedMeasures.Contains(measure))
            {
                SelectedMeasures.Remove(measure);
            }
            else
            {
                SelectedMeasures.Add(measure);
            }

            if (SelectedMeasures.Any())
            {
                AreVisibleActionsButtons = true;
                IsVisibleButtonSendToVallatraWeb = LicenceVallatraWeb.Select().Any() && AreVisibleActionsButtons;
            }
            else
            {
                AreVisibleActionsButtons = false;
                IsVisibleButtonSendToVallatraWeb = LicenceVallatraWeb.Select().Any() && AreVisibleActionsButtons;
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
        /// Deletes each selected measure from storage. A VeldeLiaMeasure is deleted directly; any
        /// other item is treated as an OpenRadiation series, whose individual measures are looked
        /// up by the series Index and deleted before the series itself. The list is then reloaded
        /// through StopSelection and the limit message and list-dependent controls are refreshed.
        /// </summary>
        public void DeleteSelectedMeasures()
        {
            foreach (var measure in SelectedMeasures)
            {
                if (measure is VeldeLiaMeasure)
                {
                    (measure as VeldeLiaMeasure).Delete();
                }
                else
                {
                    var measureOpenRadiation = (OpenRadiationSerialMeasure)measure;
                    foreach(var measureOpenRadiationSerie in new OpenRadiationMeasure().SelectBySerialMeasureId(measureOpenRadiation.Index))
                    {
                        measureOpenRadiationSerie.Delete();
                    }
                    measureOpenRadiation.Delete();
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

        #region SORT

        /// <summary>
        /// The setter also notifies both sort button colors, since they are computed from this
        /// flag.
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
        /// When sorting is on the button is filled blue with white text; when off it is transparent
        /// with blue text.
        /// </summary>
        public Color SortedButtonColor
        {
            get
            {
                if (!IsSortedList)
                {
                    return Colors.Transparent;
                }
                return (Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue"] as Color)!;
            }
        }

        public Color SortedButtonTextColor
        {
            get
            {
                if (!IsSortedList)
                {
                    return (Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue"] as Color)!;
                }
                return Colors.White;
            }
        }

        public bool IsVisibleSortedButton => ListOfMeasures.Any();

        #endregion

        #region SEARCH BAR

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
        /// The property is set and then notified explicitly, so the clear button follows the search
        /// entry.
        /// </summary>
        public void UpdateClearEntryButtonVisibility(bool isVisible)
        {
            IsVisibleClearEntryButton = isVisible;
            OnPropertyChanged(nameof(IsVisibleClearEntryButton));
        }

        public bool IsVisibleSearchBar => ListOfMeasures.Any();

        public bool IsVisibleButtonSendToVallatraWeb
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Uploads only the selected measures that are standard measures not yet sent;
        /// OpenRadiation series are skipped. The filter is a deferred query, evaluated by Any and
        /// again by the loop. Uploads are awaited one after another, and then selection mode ends
        /// and a snackbar reports either completion or that nothing needed sending.
        /// </summary>
        public async Task SendAllMeasureToVallatraWeb()
        {
            var measuresToSend = SelectedMeasures.Where(m => m.IsSend == false && m is VeldeLiaMeasure);
            if (measuresToSend.Any())
            {
                foreach (var measure in measuresToSend)
                {
                    await VallatraWebService.Instance.SendMeasureToVallatraWeb((VeldeLiaMeasure) measure);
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
    }
}
