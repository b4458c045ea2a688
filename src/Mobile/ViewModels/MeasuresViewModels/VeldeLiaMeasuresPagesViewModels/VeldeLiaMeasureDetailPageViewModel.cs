/*
 * Shows one stored measure on a detail page. Most properties read straight from that measure or
 * format its values through UnityExtension into separate number and unit strings. The constructor
 * builds the duration text and the monthly dose, and picks the regulation-area title from the
 * measure's cumulative-dose color. SendMeasure uploads the measure and reports the result in a
 * snackbar. It then reloads the measure by index, so the sent badge and button update, and asks
 * the measure list page to reload.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.VallatraWeb;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.VeldeLiaMeasuresPagesViewModels
{
    public class VeldeLiaMeasureDetailPageViewModel : BaseViewModel
    {
        /// <summary>
        /// This is replaced by a freshly loaded copy in UpdateVallatraWebArea, so every getter
        /// reflects the state after a send.
        /// </summary>
        private VeldeLiaMeasure _actualMeasure;

        public VeldeLiaMeasureDetailPageViewModel(VeldeLiaMeasure measure)
        {
            _actualMeasure = measure;
            // Set before SetMeasureAreaTitle runs, because that method compares this color.
            MeasureColor = _actualMeasure.ColorCumulativeDose;
            SetDuration();
            SetMonthlyDose();
            SetMeasureAreaTitle();
        }

        public string MeasureTitle { get => _actualMeasure.Title; }

        public string Sensor { get => _actualMeasure.SensorName; }

        public DateTime Date { get => _actualMeasure.StartDate; }

        public double ProgressBarValue { get => _actualMeasure.DoseBarProgress; }

        public string Scan { get => _actualMeasure.ScanInfo; }

        public string Comment { get => _actualMeasure.Comment; }

        public string ImagePath { get => _actualMeasure.PicturePath; }
        public string Duration { get => GetValue<string>(); set => SetValue(value); }

        private void SetDuration()
        {
            // Seconds are formatted as two-digit parts, e.g. 3725 becomes "01h:02m:05s".
            TimeSpan time = TimeSpan.FromSeconds(_actualMeasure.Duration);
            Duration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", time.Hours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Each pair of number and unit properties calls the formatter separately and keeps only
        /// one item of the result tuple.
        /// </summary>
        public string CountRate { get => UnityExtension.SetCountRateUnity(_actualMeasure.AverageCountRate).Item1; }

        public string CountRateUnity { get => UnityExtension.SetCountRateUnity(_actualMeasure.AverageCountRate).Item2; }

        public string DoseRate { get => UnityExtension.SetDoseRateUnity(_actualMeasure.AverageDoseRate).Item1; }

        public string UnityDoseRate { get => UnityExtension.SetDoseRateUnity(_actualMeasure.AverageDoseRate).Item2; }

        public string CumulativeDose { get => UnityExtension.SetCumulativeDoseUnity(_actualMeasure.CumulativeDose).Item1; }

        public string UnityCumulativeDose { get => UnityExtension.SetCumulativeDoseUnity(_actualMeasure.CumulativeDose).Item2; }

        public string MonthlyDose { get => GetValue<string>(); set => SetValue(value); }

        public string UnityMonthlyDose { get => GetValue<string>(); set => SetValue(value); }

        public void SetMonthlyDose()
        {
            // The monthly dose is derived from the average dose rate and shown with the same
            // formatter as the cumulative dose.
            double monthlyDose = MeasureComputer.CalculateMonthlyDose(_actualMeasure.AverageDoseRate);
            MonthlyDose = UnityExtension.SetCumulativeDoseUnity(monthlyDose).Item1;
            UnityMonthlyDose = UnityExtension.SetCumulativeDoseUnity(monthlyDose).Item2;
            OnPropertyChanged(nameof(IsVisibleMonthlyDose));
        }

        /// <summary>
        /// Visibility depends on the measure's cumulative dose, not on the monthly dose; it is
        /// shown up to and including 100000.
        /// </summary>
        public bool IsVisibleMonthlyDose => _actualMeasure.CumulativeDose <= 100000;

        public string MeasureColor { get => GetValue<string>(); set => SetValue(value); }

        public string MeasureAreaTitle { get => GetValue<string>(); set => SetValue(value); }

        /// <summary>
        /// A color matching none of the six constants leaves the title unset.
        /// </summary>
        private void SetMeasureAreaTitle()
        {
            if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
            {
                MeasureAreaTitle = Resources.Strings.AppRes.MeasureDetailPage_AreasOfRegulation_UnrestrictedArea;
            }
            else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
            {
                MeasureAreaTitle = Resources.Strings.AppRes.MeasureDetailPage_AreasOfRegulation_ControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
            {
                MeasureAreaTitle = Resources.Strings.AppRes.MeasureDetailPage_AreasOfRegulation_GreenControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
            {
                MeasureAreaTitle = Resources.Strings.AppRes.MeasureDetailPage_AreasOfRegulation_YellowControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
            {
                MeasureAreaTitle = Resources.Strings.AppRes.MeasureDetailPage_AreasOfRegulation_OrangeControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
            {
                MeasureAreaTitle = Resources.Strings.AppRes.MeasureDetailPage_AreasOfRegulation_RedControlledArea;
            }
        }

        public bool SendToVallatraWebButtonVisibility { get => !_actualMeasure.IsSend; }

        /// <summary>
        /// Reads the first app-settings row on every access, so a change to send authorization
        /// shows up after a refresh notification.
        /// </summary>
        public bool IsActivateSendToVallatraWebButton
        {
            get
            {
                AppSettings appSettings = AppSettings.Select()[0];
                return appSettings.IsAuthorizeRadiameterSendDatas;
            }
        }

        public double OpacitySendToVallatraWebButton
        {
            get
            {
                AppSettings appSettings = AppSettings.Select()[0];
                return appSettings.IsAuthorizeRadiameterSendDatas ? 1 : 0.5;
            }
        }

        /// <summary>
        /// Success is reported only when Item1 holds true. A null or false Item1 shows an error
        /// built from the code in Item2. The measure and the list are refreshed in both cases.
        /// </summary>
        public async Task SendMeasure()
        {
            var sendMesureResult = await VallatraWebService.Instance.SendMeasure(_actualMeasure);
            if (sendMesureResult.Item1.HasValue && sendMesureResult.Item1.Value)
            {
                await InformationSnackbar.Instance.ShowSnackbar(Resources.Strings.AppRes.MeasurePage_SnackbarInformation_MeasureSend);
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(sendMesureResult.Item2));
            }
            UpdateVallatraWebArea();
            MeasurePageViewModel.Instance.GetMeasures(0);
        }

        public bool BadgeMeasureSendVisibility { get => _actualMeasure.IsSend; }

        /// <summary>
        /// The measure is reloaded by its index so that IsSend reflects storage after the upload;
        /// the page's cached copy is not updated.
        /// </summary>
        public void UpdateVallatraWebArea()
        {
            var measureIndex = _actualMeasure.Index;
            _actualMeasure = new VeldeLiaMeasure().SelectById(measureIndex);
            OnPropertyChanged(nameof(SendToVallatraWebButtonVisibility));
            OnPropertyChanged(nameof(IsActivateSendToVallatraWebButton));
            OnPropertyChanged(nameof(OpacitySendToVallatraWebButton));
            OnPropertyChanged(nameof(BadgeMeasureSendVisibility));
            OnPropertyChanged("ListOfMeasures");
        }

        /// <summary>
        /// The check is a case-sensitive substring match on the sensor name.
        /// </summary>
        public bool IsVallatraWebVisible { get => _actualMeasure.SensorName.Contains("VallatraStick"); }
    }
}
