/*
 * Backs the real-time readings area of the measure page. Two toggle buttons choose between count
 * rate and dose rate, and their colors and shadows are computed from the first merged resource
 * dictionary. UpdateDatasUnity formats the current sensor reading for the selected mode.
 * UpdateButtonSelection also asks MeasurePageViewModel to recompute averages for the current
 * measure type and then refreshes the area title. Each check reads the measure type from the first
 * stored MeasureSettings row.
 */
using Microsoft.Maui.Controls.Shapes;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;

public class RealTimeDatasViewModel : BaseViewModel
{
    //Instance
    public static RealTimeDatasViewModel Instance { get; } = new RealTimeDatasViewModel();

    //RealTimeDatasViewModel Constructor
    public RealTimeDatasViewModel()
    {
        IsSelectedButtonCountRate = false;
        // Dose rate is selected by default.
        IsSelectedButtonDoseRate = true;

        // For OpenRadiation measures a placeholder is shown until UpdateDatasUnity runs; for other
        // types DatasValue and DatasUnity are left unset here.
        if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
        {
            DatasValue = "--,--";
            DatasUnity = "µSv/h";
        }
    }

    public bool IsVisibleRealTimeDatasArea
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// true selects dose rate and false selects count rate; the two flags are always set to
    /// opposite values here.
    /// </summary>
    public void UpdateButtonSelection(bool isSelectedDoseRate)
    {
        //Update Selected Button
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
        // The button colors and shadows are computed properties, so bindings are told to read them
        // again after the flags change. The value is then reformatted for the new mode.
        UpdateCountRateButton();
        UpdateDoseRateButton();
        UpdateDatasUnity();
        // A started OpenRadiation measure is recomputed with its own duration, while site and
        // free-time measures use the total duration. An OpenRadiation measure that has not started
        // gets no recompute.
        if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
        {
            MeasurePageViewModel.Instance.UpdateDoseRateAverageOrCountRateVisibility(MeasurePageViewModel.Instance._startOpenRadiationMeasureDuration);
        }
        else if(new MeasureSettings().SelectFirst().MeasureType == MeasureType.SITE_MEASURE)
        {
            MeasurePageViewModel.Instance.UpdateDatasAverage(MeasurePageViewModel.Instance.totalDurationMeasure);
        }else if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.FREE_TIME_MEASURE)
        {
            MeasurePageViewModel.Instance.UpdateDatasAverage(MeasurePageViewModel.Instance.totalDurationMeasure);
        }
        SetAreaTitle();
    }

    #region Button Count Rate

    public bool IsSelectedButtonCountRate
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// The selected button is dark with white text and no shadow, and the unselected one is white
    /// with dark text and the button shadow. The dark color is looked up by key in the first merged
    /// dictionary.
    /// </summary>
    public Color ButtonCountRateColor => IsSelectedButtonCountRate ? (Color)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"] : Colors.White;

    public Color ButtonCountRateTextColor =>  IsSelectedButtonCountRate ? Colors.White : (Color)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"];

    public Shadow ButtonCountRateShadow => IsSelectedButtonCountRate ? (Shadow)Application.Current!.Resources.MergedDictionaries.First()["NoShadow"] : (Shadow)Application.Current!.Resources.MergedDictionaries.First()["ButtonShadow"];

    private void UpdateCountRateButton()
    {
        OnPropertyChanged(nameof(ButtonCountRateColor));
        OnPropertyChanged(nameof(ButtonCountRateTextColor));
        OnPropertyChanged(nameof(ButtonCountRateShadow));
    }

    #endregion
    
    #region Button Dose Rate

    public bool IsSelectedButtonDoseRate
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    public Color ButtonDoseRateColor => IsSelectedButtonDoseRate ? (Color)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"] : Colors.White;
    
    public Color ButtonDoseRateTextColor => IsSelectedButtonDoseRate ? Colors.White : (Color)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"];

    public Shadow ButtonDoseRateShadow => IsSelectedButtonDoseRate ? (Shadow)Application.Current!.Resources.MergedDictionaries.First()["NoShadow"] : (Shadow)Application.Current!.Resources.MergedDictionaries.First()["ButtonShadow"];

    private void UpdateDoseRateButton()
    {
        OnPropertyChanged(nameof(ButtonDoseRateColor));
        OnPropertyChanged(nameof(ButtonDoseRateTextColor));
        OnPropertyChanged(nameof(ButtonDoseRateShadow));
    }
    
    #endregion

    #region Datas

    public string DatasValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string DatasUnity
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public void UpdateDatasUnity()
    {
        if (GlobalSession.Instance.Sensor != null)
        {
            // Count rate is checked first; with neither flag set, nothing changes.
            if (IsSelectedButtonCountRate)
            {
                // Rounded to two decimals, then split by the formatting helper into a display
                // value and a unit.
                var countRate = Math.Round((double)GlobalSession.Instance.Sensor?.CountRate!, 2);
                //Update Datas
                DatasValue = countRate.SetCountRateUnity().Item1;
                DatasUnity = countRate.SetCountRateUnity().Item2;
            }
            else if (IsSelectedButtonDoseRate)
            {
                var doseRate = Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2);
                //Update Datas
                DatasValue = doseRate.SetDoseRateUnity().Item1;
                DatasUnity = doseRate.SetDoseRateUnity().Item2;
            }
        }
    }

    #endregion

    #region area title

    public string AreaTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string OpenRadiationTextTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public void SetAreaTitle()
    {
        var settings = new MeasureSettings().SelectFirst();
        // Average titles appear only during a started OpenRadiation measure, chosen to match the
        // selected mode. Any other case shows the real-time reading title.
        if (settings.MeasureType == MeasureType.OPENRADIATION_MEASURE && GlobalSession.Instance.IsMeasureStarted)
        {
            AreaTitle = IsSelectedButtonCountRate ? AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate : AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
        }
        else
        {
            AreaTitle = AppRes.RealTimeDatas_Title_RealTimeReading;
        }
    }

    #endregion
}
