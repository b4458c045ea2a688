/*
 * Drives the intervention page. It shows the start area once a sensor is connected and starts an
 * intervention on the server. While the intervention runs, a one-second timer updates the
 * duration, adds up dose-rate readings and sends a five-tick average to the server.
 * StopIntervention halts the timer, fixes the end time and opens the summary page, and
 * SentEndIntervention then reports the final cumulative dose and the comment. When an end report
 * fails, the intervention is kept in local storage and listed, and the next StartIntervention
 * resends the first stored one before it starts a new one.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;
using VeldeLia.VallatraWeb.VallatraWebRequests.Interventions;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.InterventionsViewModels
{
    public class InterventionPageViewModel : BaseViewModel
    {
        //Instance
        public static InterventionPageViewModel Instance { get; } = new InterventionPageViewModel();
    
        //InterventionPageViewModel Constructor
        public InterventionPageViewModel()
        {
            // Both areas stay hidden until SetConnectedComponents reports a connected sensor.
            IsVisibleStartInterventionArea = false;
            IsVisibleRunningInterventionArea = false;
            
            // Loads the locally stored interventions into ListOfInterventions.
            GetInterventions();
        }

        //Local Variable
        private Intervention _intervention = new Intervention();
        /// <summary>
        /// UTC instant when the running intervention started. It is the base for the displayed
        /// start time and for the computed end time.
        /// </summary>
        private DateTime _interventionDateTime;
        /// <summary>
        /// Running sum of rounded dose rates added by UpdateDatasUnity, not a mean. It is divided
        /// by _startValue when used and reset to zero in SentEndIntervention.
        /// </summary>
        public double AverageDoseRate;
        private double _valueCumulativeDoseRate;
        /// <summary>
        /// Shift id returned by the server at start and sent with every during and end request. It
        /// is reset to 0 only after a successful end report.
        /// </summary>
        public uint ShiftId;
        /// <summary>
        /// Elapsed-second counter. StartTimer sets it to 1 and each tick increments it afterwards,
        /// so after N ticks it holds N + 1.
        /// </summary>
        private int _startValue;
        private IDispatcherTimer? _timer;
        /// <summary>
        /// Sum of rounded dose rates since the last five-tick send, reset to 0 right after each
        /// send.
        /// </summary>
        private double _doseSum;
        
        //Set State
        public void SetConnectedComponents()
        {
            IsVisibleStartInterventionArea = true;
            IsVisibleRunningInterventionArea = false;
            UpdateSensorInformations();
            UpdateOperatorName();
        }

        //Disconnect
        public void DisconnectToDevices()
        {
            IsVisibleStartInterventionArea = false;
            IsVisibleRunningInterventionArea = false;
            
            // A running timer means an intervention is in progress, so losing the device ends it
            // through the normal stop path.
            if (_timer != null && _timer.IsRunning)
            {
                StopIntervention();
            }
        }

        #region Sensor
        
        /// <summary>
        /// An empty string keeps the binding valid while no sensor is connected.
        /// </summary>
        public string SensorName => GlobalSession.Instance.Sensor == null ? "" : GlobalSession.Instance.Sensor.Name;

        public string SensorSerialNumber => GlobalSession.Instance.Sensor == null ? "" : GlobalSession.Instance.Sensor.SerialNumber;

        //Update Sensor Infos
        public void UpdateSensorInformations()
        {
            // These properties are computed from the session sensor and have no setter, so
            // bindings must be told to read them again.
            OnPropertyChanged(nameof(SensorName));
            OnPropertyChanged(nameof(SensorSerialNumber));
        }
        #endregion
        
        #region Operator

        public string OperatorName => AppSettings.Select()[0].VallatraWebUsername;

        public void UpdateOperatorName()
        {
            OnPropertyChanged(nameof(OperatorName));
        }

        #endregion

        #region Datas

        public string DatasDoseRateValue
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string DatasDoseRateUnity
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        
        public string DatasCumulativeDoseValue
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        
        public string DatasCumulativeDoseUnity
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public void UpdateDatasUnity()
        {
            // Readings are taken only while an intervention timer is running.
            if (GlobalSession.Instance.Sensor != null && _timer != null && _timer.IsRunning)
            {
                //Calcul Value
                var doseRate = Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2);
                AverageDoseRate += doseRate;
                
                //Update Datas
                DatasDoseRateValue =  doseRate.SetDoseRateUnity().Item1;
                DatasDoseRateUnity =  doseRate.SetDoseRateUnity().Item2;
                
                // The mean rate is the sum divided by _startValue, and it is passed to
                // MeasureComputer together with _startValue. For example, a sum of 6.0 with
                // _startValue 3 gives a mean of 2.0 over 3.
                _valueCumulativeDoseRate = MeasureComputer.Instance.CalculateCumulativeDoseAverage(AverageDoseRate / _startValue, _startValue);
                DatasCumulativeDoseValue = _valueCumulativeDoseRate.SetCumulativeDoseUnity().Item1;
                DatasCumulativeDoseUnity = _valueCumulativeDoseRate.SetCumulativeDoseUnity().Item2;
            }
        }
        
        #endregion
        
        #region StartIntervention Area

        public bool IsVisibleStartInterventionArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }
        
        //StartIntervention
        public async void StartIntervention()
        {
            // If any intervention is stored locally, the first one is resent automatically before
            // a new one starts. That resend deletes it whatever the server answers.
            if (new Intervention().Select().ToList().Count > 0)
            {
                var lastIntervention = new Intervention().Select().First();
                InterventionDetailPageViewModel detailPageViewModel = new InterventionDetailPageViewModel(lastIntervention);
                await detailPageViewModel.SentInterventionAfter(true);
            }
            
            //Save variable
            string serverIpAddress = AppSettings.Select()[0].VallatraWebServerValue;
            DataRequestJson interventionRequest = VallatraWebService.Instance.CreateJsonStartIntervention(VallatraStickModel.Instance);
            Tuple <bool?, uint?> result = await VallatraWebService.Instance.StartIntervention(serverIpAddress, interventionRequest);

            if (result.Item1 is true)
            {
                IsVisibleStartInterventionArea = false;
                IsVisibleRunningInterventionArea = true;
                // The start instant is taken on the device once the server has accepted the
                // request.
                _interventionDateTime = DateTime.UtcNow;
                InterventionDate = TimeZoneInfo.ConvertTimeFromUtc(_interventionDateTime, TimeZoneInfo.Local).ToShortDateString();
                InterventionStartTime = TimeZoneInfo.ConvertTimeFromUtc(_interventionDateTime, TimeZoneInfo.Local).ToLongTimeString();
                // If the reply carries no id, ShiftId keeps its previous value.
                if (result.Item2 != null)
                {
                    ShiftId = (uint)result.Item2;
                }
                
                //Start interventionDurationTimer
                StartTimer();
                
                //Create Intervention
                _intervention = new Intervention(_interventionDateTime, ShiftId);
                return;
            }
            
            // Reached whenever the server did not return true; Item2 carries the error code used
            // for the message.
            await SnackbarError.Instance.ShowSnackbar(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(result.Item2));
        }
        
        #endregion
        
        #region RunningIntervention Area

        public bool IsVisibleRunningInterventionArea
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }
        
        public string Duration
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        
        private void StartTimer ()
        {
            // The counter restarts at 1, so the first tick reports one second.
            _startValue = 1;
            // A dispatcher timer ticks on the UI thread, so the tick handler can set bound
            // properties directly.
            _timer = Application.Current!.Dispatcher.CreateTimer();
            _timer.Interval = TimeSpan.FromSeconds(1);
            _timer.Tick += (s, e) =>
            {
                IncreaseTimer();
            };
            _timer.Start();
        }
        
        private void IncreaseTimer()
        {
            //Timer
            var time = TimeSpan.FromSeconds(_startValue);

            // Every tick adds the current dose rate, rounded to two decimals.
            _doseSum += Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2);
            
            // time.Seconds is only the seconds part, 0 to 59. Sends therefore happen at 5, 10 … 55
            // and at each whole minute, and each send covers the five ticks since the previous
            // one.
            if (time.Seconds % 5 == 0)
            {
                SentDatasIntervention();
                // Resetting right after the call still sends the full sum, because
                // SentDatasIntervention reads _doseSum while building its request, before its
                // first await.
                _doseSum = 0;
            }

            // For example, _startValue 75 gives "00h01mn15s".
            Duration = $"{time.Hours:D2}h{time.Minutes:D2}mn{time.Seconds:D2}s";

            _startValue += 1;
        }

        //Sent Data Intervention
        public async void SentDatasIntervention()
        {
            //Save variable
            string serverIpAddress = AppSettings.Select()[0].VallatraWebServerValue;
            
            // The sum over the last five ticks divided by 5 gives their mean dose rate, which is
            // passed to MeasureComputer with a duration of 5.
            DataDuringRequestJson interventionRequest = VallatraWebService.Instance.CreateJsonDuringIntervention(VallatraStickModel.Instance, ShiftId, MeasureComputer.Instance.CalculateCumulativeDoseAverage(_doseSum / 5, 5));

            var result = await VallatraWebService.Instance.DuringIntervention(serverIpAddress, interventionRequest);

            // Only an explicit false shows an error; a null result is not reported.
            if (result.Item1 is false)
            {
                await SnackbarError.Instance.ShowSnackbar(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(result.Item2));
            }
        }
        
        //Stop Intervention
        public async void StopIntervention()
        {
            if (_timer != null && _timer.IsRunning)
            {
                _timer.Stop();
            }
            // The end time is the start plus _startValue - 1 seconds, because the counter runs one
            // ahead of the completed ticks. For example, three ticks leave _startValue at 4,
            // giving start + 3 s.
            var end = TimeZoneInfo.ConvertTimeFromUtc(_interventionDateTime, TimeZoneInfo.Local);
            end = end.AddSeconds(_startValue - 1);
            InterventionEndTime = end.ToLongTimeString();

            // The stored end date stays in UTC, like the start.
            _intervention.EndDate = _interventionDateTime.AddSeconds(_startValue - 1);
            
            // The summary page opens before the areas are switched back.
            await Shell.Current.Navigation.PushAsync(new Views.InterventionsViews.SummaryInterventionPage());
            
            // The guard leaves the areas alone when DisconnectToDevices has already hidden both.
            if (IsVisibleRunningInterventionArea)
            {
                IsVisibleRunningInterventionArea = false;
                IsVisibleStartInterventionArea = true;
            }
        }

        //Insert new intervention
        public async void SentEndIntervention()
        {
            //Save variable
            string serverIpAddress = AppSettings.Select()[0].VallatraWebServerValue;
            
            // Unlike the end date kept in _intervention, this request uses the current UTC time as
            // the end time.
            DataEndRequestJson interventionRequest = VallatraWebService.Instance.CreateJsonEndIntervention(VallatraStickModel.Instance.SerialNumber, ShiftId, DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssK", System.Globalization.CultureInfo.InvariantCulture), _valueCumulativeDoseRate, MeasureComment);
            
            Tuple <bool?, uint?> result = await VallatraWebService.Instance.FinishIntervention(serverIpAddress, interventionRequest);

            // Dose and comment are copied into the local record in every case, so they are present
            // if the record has to be stored.
            _intervention.Dose = _valueCumulativeDoseRate;
            _intervention.Comment = MeasureComment;
            
            //Allow variable
            AverageDoseRate = 0;
            _doseSum = 0;
            _valueCumulativeDoseRate = 0;

            //Send Alert
            if (result.Item1 is true)
            {
                // ShiftId and the comment are cleared only on success; after a failure they keep
                // their values.
                ShiftId = 0;
                MeasureComment = "";
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.SummaryInterventionPage_ResponseOkVallatraWeb);
            }
            else if (result.Item1 is false or null)
            {
                // "false or null" covers every result that is not true. The intervention is saved
                // locally and the list reloaded, so a later StartIntervention can resend it.
                _intervention.Insert();
                GetInterventions();
                await SnackbarError.Instance.ShowSnackbar(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(result.Item2));
            }
            await Shell.Current.Navigation.PopAsync();
        }
        #endregion RunningIntervention Area
        
        #region Summary Intervention Page

        public string InterventionDate
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        
        public string InterventionStartTime
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        
        public string InterventionEndTime
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string MeasureComment
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        
        #endregion
        
        #region List of Interventions
        public ObservableCollection<Intervention> ListOfInterventions
        {
            get => GetValue<ObservableCollection<Intervention>>();
            set => SetValue(value);
        }
        
        public void GetInterventions()
        {
            // Builds a new collection from all stored interventions and assigns it, replacing the
            // previous instance.
            ListOfInterventions  = new ObservableCollection<Intervention>(new Intervention().Select());
        }

        #endregion
    }
}
