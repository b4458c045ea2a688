/*
 * Backs the measure page's real-time readings area through a shared singleton. Two mutually
 * exclusive toggles choose count rate or dose rate, and the sensor's current value is rounded and
 * formatted into DatasValue and DatasUnity for binding. Button colors and shadows are computed
 * from the toggle state and only refresh when their change notifications are raised. A selection
 * change also asks MeasurePageViewModel to recompute its averages for the stored measure type,
 * then sets the area title. That title shows an average label only while an OpenRadiation measure
 * is running.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Graphics;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.RIUMs;
using VeldeLia.Mobile.Utils;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels
{
    public class RealTimeDatasViewModel : BaseViewModel
    {
        public bool IsVisibleRealTimeDatasArea
        {
            get => GetValue<bool>(nameof(IsVisibleRealTimeDatasArea));
            set => SetValue(value, nameof(IsVisibleRealTimeDatasArea));
        }

        public static RealTimeDatasViewModel Instance { get; } = new RealTimeDatasViewModel();

        /// <summary>
        /// Starts with dose rate selected. For the OpenRadiation measure type, the value shows a
        /// placeholder in µSv/h until a reading is formatted.
        /// </summary>
        public RealTimeDatasViewModel()
        {
            IsSelectedButtonCountRate = false;
            IsSelectedButtonDoseRate = true;
            if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
            {
                DatasValue = "--,--";
                DatasUnity = "µSv/h";
            }
        }

        /// <summary>
        /// Order matters: the flags are set first so the button notifications and UpdateDatasUnity
        /// read the new selection, then the averages are updated, then the title.
        /// </summary>
        public void UpdateButtonSelection(bool isSelectedDoseRate)
        {
            if (isSelectedDoseRate)
            {
                IsSelectedButtonCountRate = false;
                IsSelectedButtonDoseRate = true;
            }
            else
            {
                IsSelectedButtonCountRate = true;
                IsSelectedButtonDoseRate = false;
            }

            UpdateCountRateButton();
            UpdateDoseRateButton();
            UpdateDatasUnity();
            // Settings are re-read for each test. OpenRadiation triggers an update only while a
            // measure is started and passes startValue. Serial measures pass totalDurationMeasure
            // and free-time measures pass startValue. Any other case, such as OpenRadiation not
            // yet started, updates nothing.
            if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
                Mobile.ViewModels.PagesViewModels.MeasurePageViewModel.Instance.UpdateDoseRateAverageOrCountRateVisibility(Mobile.ViewModels.PagesViewModels.MeasurePageViewModel.Instance.startValue);
            else if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.SERIAL_MEASURE)
                Mobile.ViewModels.PagesViewModels.MeasurePageViewModel.Instance.UpdateDatasAverage(Mobile.ViewModels.PagesViewModels.MeasurePageViewModel.Instance.totalDurationMeasure);
            else if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.FREE_TIME_MEASURE)
                Mobile.ViewModels.PagesViewModels.MeasurePageViewModel.Instance.UpdateDatasAverage(Mobile.ViewModels.PagesViewModels.MeasurePageViewModel.Instance.startValue);
            
            SetAreaTitle();
        }

        public bool IsSelectedButtonCountRate
        {
            get => GetValue<bool>(nameof(IsSelectedButtonCountRate));
            set => SetValue(value, nameof(IsSelectedButtonCountRate));
        }

        /// <summary>
        /// Selected draws the DarkGray500 resource with white text and unselected the inverse. The
        /// resource is looked up by key in the first merged dictionary on every read.
        /// </summary>
        public Color ButtonCountRateColor => IsSelectedButtonCountRate ? (Color?) Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["DarkGray500"] : Colors.White;

        public Color ButtonCountRateTextColor => IsSelectedButtonCountRate ? Colors.White : (Color?)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];

        /// <summary>
        /// Selected buttons use the NoShadow resource and unselected ones use ButtonShadow, so the
        /// active choice looks pressed.
        /// </summary>
        public Microsoft.Maui.Controls.Shadow ButtonCountRateShadow => IsSelectedButtonCountRate ? (Microsoft.Maui.Controls.Shadow?)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["NoShadow"] : (Microsoft.Maui.Controls.Shadow?)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["ButtonShadow"];

        /// <summary>
        /// These properties have no setters, so raising their notifications is the only way
        /// bindings see new colors after IsSelectedButtonCountRate changes.
        /// </summary>
        private void UpdateCountRateButton()
        {
            OnPropertyChanged(nameof(ButtonCountRateColor));
            OnPropertyChanged(nameof(ButtonCountRateTextColor));
            OnPropertyChanged(nameof(ButtonCountRateShadow));
        }

        public bool IsSelectedButtonDoseRate
        {
            get => GetValue<bool>(nameof(IsSelectedButtonDoseRate));
            set => SetValue(value, nameof(IsSelectedButtonDoseRate));
        }

        public Color ButtonDoseRateColor => IsSelectedButtonDoseRate ? (Color?) Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["DarkGray500"] : Colors.White;

        public Color ButtonDoseRateTextColor => IsSelectedButtonDoseRate ? Colors.White : (Color?)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];

        public Microsoft.Maui.Controls.Shadow ButtonDoseRateShadow => IsSelectedButtonDoseRate ? (Microsoft.Maui.Controls.Shadow?)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["NoShadow"] : (Microsoft.Maui.Controls.Shadow?)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["ButtonShadow"];

        /// <summary>
        /// Same role as UpdateCountRateButton, for the dose rate button's computed properties.
        /// </summary>
        private void UpdateDoseRateButton()
        {
            OnPropertyChanged(nameof(ButtonDoseRateColor));
            OnPropertyChanged(nameof(ButtonDoseRateTextColor));
            OnPropertyChanged(nameof(ButtonDoseRateShadow));
        }

        public string DatasValue
        {
            get => GetValue<string>(nameof(DatasValue));
            set => SetValue(value, nameof(DatasValue));
        }

        public string DatasUnity
        {
            get => GetValue<string>(nameof(DatasUnity));
            set => SetValue(value, nameof(DatasUnity));
        }
        
        /// <summary>
        /// With no sensor present nothing changes and the previous text stays. If neither flag is
        /// set, both values are also left untouched.
        /// </summary>
        public void UpdateDatasUnity()
        {
            if (GlobalSession.Instance.Sensor != null)
            {
                if (IsSelectedButtonCountRate == true)
                {
                    // The reading is rounded to two decimals before formatting, for example
                    // 12.3456 becomes 12.35. The extension's pair supplies the display text as
                    // Item1 and the unit as Item2.
                    double countRate = Math.Round((double)GlobalSession.Instance.Sensor?.CountRate!, 2);
                    DatasValue = countRate.SetCountRateUnity().Item1;
                    DatasUnity = countRate.SetCountRateUnity().Item2;
                }
                
                else if (IsSelectedButtonDoseRate == true)
                {
                    double doseRate = Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2);
                    DatasValue = doseRate.SetDoseRateUnity().Item1;
                    DatasUnity = doseRate.SetDoseRateUnity().Item2;
                }
            }
        }

        public string AreaTitle
        {
            get => GetValue<string>(nameof(AreaTitle));
            set => SetValue(value, nameof(AreaTitle));
        }

        public string OpenRadiationTextTitle
        {
            get => GetValue<string>(nameof(OpenRadiationTextTitle));
            set => SetValue(value, nameof(OpenRadiationTextTitle));
        }

        /// <summary>
        /// Reuses the same measure-type and started test as UpdateButtonSelection, so the average
        /// title matches the branch that recomputed averages.
        /// </summary>
        public void SetAreaTitle()
        {
            if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
            {
                if (IsSelectedButtonCountRate)
                    AreaTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
                else
                    AreaTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
            }
            else
            {
                AreaTitle = AppRes.RealTimeDatas_Title_RealTimeReading;
            }
        }
    }
}
