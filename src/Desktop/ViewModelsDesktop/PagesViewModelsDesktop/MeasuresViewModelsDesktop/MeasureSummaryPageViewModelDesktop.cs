/*
 * Shows the summary of a finished measurement and lets the user name, annotate and save it. The
 * constructor copies the measure's values into bindable text properties, splitting each rate and
 * dose into value text and unit text. It also loads the default comment, computes the monthly dose
 * estimate and maps the dose color to a regulation-area title. SaveMeasure writes the user's
 * title, comment and picture back onto the same measure object, inserts it, may send it to the web
 * service, and then returns to the measures list.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Alerts;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;
using VeldeLia.Utils.Units;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

public class MeasureSummaryPageViewModelDesktop : BaseViewModel
{
    /// <summary>
    /// The measure being summarized. SaveMeasure writes the edited fields onto this same instance
    /// before inserting it.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;
    
    bool hasErrorMeasureTitle;
    public MeasureSummaryPageViewModelDesktop(VeldeLiaMeasure measure)
    {
        _measureActual = measure;
        MeasureColor = _measureActual.ColorCumulativeDose;
        SetDatasMeasure();
        // This runs last because it compares MeasureColor, which is set above.
        SetMeasureAreaTitle();
    }
    
    public void SetDatasMeasure()
    {
        SensorName = _measureActual.SensorName;
        MeasureDate = _measureActual.StartDate.ToString("dd MMMM yyyy");
        MeasureStartHour =  _measureActual.StartDate.ToString("HH:mm:ss");
        // Only the hour, minute and second parts are shown, each padded to two digits. For
        // example, 3725 seconds gives 01h:02m:05s.
        TimeSpan time = TimeSpan.FromSeconds(_measureActual.Duration);
        MeasureDuration = $"{time.Hours:D2}h:{time.Minutes:D2}m:{time.Seconds:D2}s";
        // Each Set...Unity extension returns a pair: Item1 is the scaled value text and Item2 the
        // matching unit text, which bind to separate labels.
        MeasureCountRate = _measureActual.AverageCountRate.SetCountRateUnity().Item1;
        UnityCountRate = _measureActual.AverageCountRate.SetCountRateUnity().Item2;
        MeasureDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;
        UnityDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;
        MeasureCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;
        ProgressBarValue = _measureActual.DoseBarProgress;
        GetDefaultComment();
        SetMonthlyDose();
        // No picture is shown until SelectPicture succeeds.
        PicturePath = "";
        PictureIsVisible = false;
    }
    
    #region TITLE
    
    public string MeasureTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public Color MeasureTitleBorderColor
    {
        get
        {
            // The color is looked up in the first merged resource dictionary on every read: red
            // when the title is flagged, gray otherwise. The property has no backing store, so
            // every change to hasErrorMeasureTitle must raise its notification by hand.
            return !hasErrorMeasureTitle ? (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"] :
                (Color)Application.Current.Resources.MergedDictionaries.First()["VallatraRed"];
        }
    }
        
    /// <summary>
    /// Flags the title entry and notifies the binding so the border turns red.
    /// </summary>
    public void SetErrorOnEntry()
    {
        hasErrorMeasureTitle = true;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
    }
    
    #endregion
    
    #region DATAS

    public string SensorName
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string MeasureDate
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string MeasureStartHour
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string MeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string MeasureCountRate
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string UnityCountRate
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string MeasureDoseRate
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string UnityDoseRate
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string MeasureCumulativeDose
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public string UnityCumulativeDose
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Converts AverageDoseRate to a monthly dose through MeasureComputer and splits it into value
    /// and unit text. It also raises the visibility flag, which is computed and has no setter to
    /// notify.
    /// </summary>
    public void SetMonthlyDose()
    {
        double doseInMonth = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = doseInMonth.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDoseInMonth = doseInMonth.SetCumulativeDoseUnity().Item2;
        
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }
    
    public bool IsVisibleMeasureCumulativeDoseInMonth
    {
        get => _measureActual.CumulativeDose <= 100000;
    }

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
    
    public double ProgressBarValue
    {
        get => GetValue<double>();
        set => SetValue(value);
    }
    #endregion
    
    #region Measure color
    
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
    /// Compares MeasureColor against the six CumulativeDoseColor constants. A color that matches
    /// none of them leaves MeasureAreaTitle unchanged.
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            MeasureAreaTitle =  AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea; 
        }
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
        {
            MeasureAreaTitle =  AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        }
        else if (MeasureColor ==  CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        }
        else if (MeasureColor ==  CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
    }
    #endregion
    
    #region COMMENT AND PICTURE

    public string MeasureComment
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Prefills the comment from the first MeasureSettings row. Indexing throws if Select returns
    /// no rows.
    /// </summary>
    private void GetDefaultComment()
    {
        MeasureSettings measureSettings = new MeasureSettings();
        ObservableCollection<MeasureSettings> listOfMeasureSettings = measureSettings.Select();
        MeasureComment = listOfMeasureSettings[0].Comment;
    }
    
    public string PicturePath
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    public bool PictureIsVisible
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Path of the cache copy, which is what SetMeasureToStore saves. It is empty until a picture
    /// is picked.
    /// </summary>
    private string _picturePathToSave = "";
    public async Task SelectPicture()
    {
        {
            FileResult photo = await MediaPicker.Default.PickPhotoAsync();
            // When the picker returns null, nothing changes.
            if (photo != null)
            {
                // Prefixes ten random digits, each from Next(0, 9) and so 0 to 8, giving names
                // like 4072815360photo.jpg. Repeated picks of the same file therefore get
                // different cache names.
                string fileName = string.Join("",Enumerable.Range(1, 10).Select(_ => new Random().Next(0, 9)).ToList()) + photo.FileName;
                string localFilePath = Path.Combine(FileSystem.CacheDirectory, fileName);
                var stream = await photo.OpenReadAsync();

                await using var newFile = File.OpenWrite(localFilePath);
                await stream.CopyToAsync(newFile);
                
                // The original path is used for display, while the cache path is kept for storage.
                PicturePath = photo.FullPath;
                _picturePathToSave = localFilePath;
                PictureIsVisible = true;
            }
        }
    }
    
    #endregion

    #region SAVE MEASURE

    /// <summary>
    /// The order matters: the error border is cleared, the edited fields are copied onto the
    /// measure, and only then is the measure inserted, so the stored row carries them.
    /// </summary>
    public async void SaveMeasure()
    {
        hasErrorMeasureTitle = false;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
        SetMeasureToStore();
        _measureActual.Insert();
        if (AppSettings.Select()[0].IsActivateRadiameterSendDatas)
        {
            var resultSendMeasure = await VallatraWebService.Instance.SendMeasure(_measureActual);
            // Item1 is a nullable flag, and only a non-null true counts as sent; IsSend is then
            // persisted with Update. Any other result shows the message for the code in Item2.
            if (resultSendMeasure.Item1 != null && resultSendMeasure.Item1.Value)
            {
                var snackbar = Toast.Make(AppRes.MeasurePage_SnackbarInformation_MeasureSend, CommunityToolkit.Maui.Core.ToastDuration.Long, 14);
                await snackbar.Show();
                _measureActual.IsSend = true;
                _measureActual.Update();
            }
            else
            {
                var snackbar = Toast.Make(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(resultSendMeasure.Item2), CommunityToolkit.Maui.Core.ToastDuration.Long, 14);
                await snackbar.Show();
            }
        }

        // Runs whether or not the send succeeded, and reloads the list through GetMeasures(0).
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
        MeasuresPageViewModelDesktop.Instance.GetMeasures(0);
    }

    private void SetMeasureToStore()
    {
        _measureActual.Title = MeasureTitle;
        _measureActual.Comment = MeasureComment;
        _measureActual.PicturePath = _picturePathToSave;
        _measureActual.ScanInfo = "";
    }
    #endregion
}
