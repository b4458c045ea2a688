/*
 * Builds the read-only detail view for one stored measure, holding that measure in _actualMeasure
 * and reading most displayed values straight from it. The constructor fills the stored,
 * change-notifying properties in order: color first, then duration, monthly dose, and the area
 * title derived from the color. SendMeasure uploads the measure and records success on it.
 * UpdateVallatraWebArea then reloads the measure from storage and refreshes only the send-related
 * bindings.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

using VeldeLia.Datas;
using VeldeLia.Datas.Measures;

using VeldeLia.Mobile.ViewModels;
using VeldeLia.VallatraWeb;
using VeldeLia.Utils.Units;
using VeldeLia.Resources.Strings;


namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop
{
    public class MeasureDetailsPageViewModelDesktop : BaseViewModel
    {
        /// <summary>
        /// Replaced by a freshly loaded copy in UpdateVallatraWebArea; the pass-through properties
        /// below read whichever instance is current.
        /// </summary>
        VeldeLiaMeasure _actualMeasure;
        public MeasureDetailsPageViewModelDesktop(VeldeLiaMeasure measure)
        {
            _actualMeasure = measure;
            // MeasureColor must be set before SetMeasureAreaTitle, which compares against it;
            // otherwise no title would be chosen.
            MeasureColor = _actualMeasure.ColorCumulativeDose;
            SetDuration();
            SetMonthlyDose();
            SetMeasureAreaTitle();
        }

        public string MeasureTitle { get { return _actualMeasure.Title; } }
        public string Sensor { get { return _actualMeasure.SensorName; } }
        public DateTime Date { get { return _actualMeasure.StartDate; } }
        public double ProgressBarValue { get { return _actualMeasure.DoseBarProgress; } }
        public string Scan { get { return _actualMeasure.ScanInfo; } }
        public string Comment { get { return _actualMeasure.Comment; } }
        public string ImagePath { get { return _actualMeasure.PicturePath; } }
        public string Duration
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Formats the measure's seconds as hours, minutes and seconds with two digits each, e.g.
        /// 3725 s gives 01h:02m:05s.
        /// </summary>
        private void SetDuration()
        {
            TimeSpan ts = TimeSpan.FromSeconds(_actualMeasure.Duration);
            Duration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", ts.Hours, ts.Minutes, ts.Seconds);
        }
        /// <summary>
        /// Each value/unit pair calls the same conversion twice: the tuple's first item is the
        /// displayed number and the second its unit.
        /// </summary>
        public string CountRate { get { return UnityExtension.SetCountRateUnity(_actualMeasure.AverageCountRate).Item1; } }
        public string CountRateUnity { get { return UnityExtension.SetCountRateUnity(_actualMeasure.AverageCountRate).Item2; } }
        public string DoseRate { get { return UnityExtension.SetDoseRateUnity(_actualMeasure.AverageDoseRate).Item1; } }
        public string UnityDoseRate { get { return UnityExtension.SetDoseRateUnity(_actualMeasure.AverageDoseRate).Item2; } }
        public string CumulativeDose { get { return UnityExtension.SetCumulativeDoseUnity(_actualMeasure.CumulativeDose).Item1; } }
        public string UnityCumulativeDose { get { return UnityExtension.SetCumulativeDoseUnity(_actualMeasure.CumulativeDose).Item2; } }

        public string MonthlyDose
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        public string UnityMonthlyDose
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Derives the monthly dose from the average dose rate and splits it into value and unit
        /// with the cumulative-dose conversion.
        /// </summary>
        public void SetMonthlyDose()
        {
            double monthlyDose = MeasureComputer.CalculateMonthlyDose(_actualMeasure.AverageDoseRate);
            MonthlyDose = UnityExtension.SetCumulativeDoseUnity(monthlyDose).Item1;
            UnityMonthlyDose = UnityExtension.SetCumulativeDoseUnity(monthlyDose).Item2;
            // IsVisibleMonthlyDose has no setter, so its binding refreshes only through this
            // explicit notification.
            OnPropertyChanged("IsVisibleMonthlyDose");

        }
        public bool IsVisibleMonthlyDose
        {
            get
            {
                // Visible up to and including 100000: a cumulative dose of 100000 shows the
                // monthly dose, 100001 hides it.
                return _actualMeasure.CumulativeDose <= 100000;
            }
        }


        public string MeasureColor
        {
            get { return GetValue<string>(); }
            set
            {
                SetValue(value);
            }
        }

        public string MeasureAreaTitle
        {
            get { return GetValue<string>(); }
            set
            {
                SetValue(value);
            }
        }
        private void SetMeasureAreaTitle()
        {
            // If the color matches none of the six known colors, MeasureAreaTitle is left
            // unassigned.
            if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
                MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_UnrestrictedArea;
            else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
                MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_ControlledArea;
            else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
                MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_GreenControlledArea;
            else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
                MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_YellowControlledArea;
            else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
                MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_OrangeControlledArea;
            else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
                MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_RedControlledArea;
        }

        public bool SendToVallatraWebButtonVisibility
        {
            get { return !_actualMeasure.IsSend; }
        }
        public bool IsActivateSendToVallatraWebButton
        {
            // Reads the first row of the app settings on each access.
            get { return AppSettings.Select()[0].IsAuthorizeRadiameterSendDatas; }
        }
        public double OpacitySendToVallatraWebButton
        {
            get
            {
                // The button is drawn half transparent when sending is not authorized, fully
                // opaque otherwise.
                if (AppSettings.Select()[0].IsAuthorizeRadiameterSendDatas == false)
                    return 0.5;
                else return 1;

            }
        }

        public async Task SendMeasure()
        {
            // The response's first item is a nullable success flag and the second an error code.
            var responseCode = await VallatraWebService.Instance.SendMeasure(_actualMeasure);
            // Only an explicit true counts as success; null or false shows the error description
            // for the returned code instead.
            if (responseCode.Item1 != null && responseCode.Item1.Value == true)
            {
                await Toast.Make(AppRes.MeasurePage_SnackbarInformation_MeasureSend, ToastDuration.Long, 14).Show();
                // Marking the measure as sent and persisting it is what hides the send button and
                // shows the badge after the reload below.
                _actualMeasure.IsSend = true;
                _actualMeasure.Update();

            }
            else
            {
                await Toast.Make(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(responseCode.Item2), ToastDuration.Long, 14).Show();
            }
            // Runs after both outcomes, so the send-related bindings always reflect the stored
            // measure.
            UpdateVallatraWebArea();
        }

        public bool BadgeMeasureSendVisibility
        {
            get { return _actualMeasure.IsSend; }
        }

        public void UpdateVallatraWebArea()
        {
            // Reloads by index so the view shows the measure as stored, not the in-memory copy.
            int key = _actualMeasure.Index;
            _actualMeasure = new VeldeLiaMeasure().SelectById(key);
            // Only these four bindings are refreshed; the other properties keep their earlier
            // values on screen.
            OnPropertyChanged("SendToVallatraWebButtonVisibility");
            OnPropertyChanged("BadgeMeasureSendVisibility");
            OnPropertyChanged("IsActivateSendToVallatraWebButton");
            OnPropertyChanged("OpacitySendToVallatraWebButton");
        }

        public bool IsVallatraWebVisible
        {
            get
            {
                // The match is a case-sensitive substring test on the sensor name.
                if (_actualMeasure.SensorName.Contains("VallatraStick"))
                    return true;
                else return false;
            }
        }




    }
}
