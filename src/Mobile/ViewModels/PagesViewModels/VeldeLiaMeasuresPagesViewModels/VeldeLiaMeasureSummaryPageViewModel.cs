using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using VeldeLia.Datas;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Utils.Units;
using VeldeLia.Mobile.Pages.MeasuresPages.VeldeLiaMeasuresPages;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels.VeldeLiaMeasuresPagesViewModels;

/// <summary>
/// View model for the summary of one finished VeldeLia measure. It turns the measure into display
/// strings, collects the title, comment, scan result and picture, and then stores the measure.
/// </summary>
public class VeldeLiaMeasureSummaryPageViewModel : BaseViewModel
{
    #region Properties

    /// <summary>
    /// This same instance is filled from the user's input, inserted, and then updated if it is
    /// sent, so every step works on one object.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;

    private bool hasErrorMeasureTitle;

    #endregion

    #region Constructor

    public VeldeLiaMeasureSummaryPageViewModel(VeldeLiaMeasure measure)
    {
        _measureActual = measure;

        // The measure fields must be filled before the view is shown. The scan frame then starts
        // hidden, with an empty ScanResult.
        SetDatasMeasure();
        SetVisibleButtonsAndResult(false);
    }

    #endregion

    #region Methods

    /// <summary>
    /// This method set all measure datas to variable and to VM
    /// </summary>
    public void SetDatasMeasure()
    {
        SensorName = _measureActual.SensorName;

        // The month name and the date format follow the current culture.
        MeasureDate = _measureActual.StartDate.ToString("dd MMMM yyyy");

        MeasureStartHour = _measureActual.StartDate.ToString("HH:mm:ss");

        var time = TimeSpan.FromSeconds(_measureActual.Duration);

        // Only the Hours component is printed and whole days are dropped. For example, 3725 s
        // gives "01h:02m:05s", but 90061 s (1 day 1 h 1 min 1 s) also gives "01h:01m:01s".
        MeasureDuration = $"{time.Hours:D2}h:{time.Minutes:D2}m:{time.Seconds:D2}s";

        // Each Set...Unity call returns a value and its unit as a pair. The two fields here come
        // from separate calls on the same input, so they stay consistent only while that
        // conversion is deterministic.
        MeasureCountRate = _measureActual.AverageCountRate.SetCountRateUnity().countRate;
        UnityCountRate = _measureActual.AverageCountRate.SetCountRateUnity().unity;

        MeasureDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().doseRate;
        UnityDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().unity;

        MeasureCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().cumulativeDose;
        UnityCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().cumulativeDoseUnity;

        ProgressBarValue = _measureActual.DoseBarProgress;

        MeasureColor = _measureActual.ColorCumulativeDose;

        GetDefaultComment();
                
        SetMonthlyDose();

        // This must run after MeasureColor is set above, because it compares that value. If the
        // color matches none of the known constants, MeasureAreaTitle keeps whatever value it
        // already had.
        SetMeasureAreaTitle();

        PicturePath = "";
        PictureIsVisible = false;
    }

    /// <summary>
    /// This value is the error manage. Set this value in VM
    /// </summary>
    public string MeasureTitle
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureTitle));
    }

    /// <summary>
    /// This value take a border color from resources. This value is linked with control border color value to 
    /// design in filled the border in color or unfilled the border
    /// </summary>
    public Color MeasureTitleBorderColor
    {
        get
        {
            // This is computed on every read and not stored, so each change of
            // hasErrorMeasureTitle has to raise OnPropertyChanged for this name by hand. Only the
            // first merged resource dictionary is searched, and a missing key throws.
            if (!hasErrorMeasureTitle) return (Color)Application.Current!.Resources.MergedDictionaries.First()!["DarkGray500"];
            else return (Color)Application.Current!.Resources.MergedDictionaries.First()!["VallatraRed"];
        }
    }

    /// <summary>
    /// This method set the error value to see red border color when user want to save the measure with no title
    /// </summary>
    public void SetErrorOnEntry()
    {
        hasErrorMeasureTitle = true;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
    }

    /// <summary>
    /// Value corresponding to the sensor name
    /// </summary>
    public string SensorName
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(SensorName));
    }

    /// <summary>
    /// Value corresponding to the day of measure
    /// </summary>
    public string MeasureDate
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureDate));
    }

    /// <summary>
    /// Value corresponding to the measure start hour
    /// </summary>
    public string MeasureStartHour
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureStartHour));
    }

    /// <summary>
    /// Value corresponding to the measure duration
    /// </summary>
    public string MeasureDuration
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureDuration));
    }

    /// <summary>
    /// Value corresponding to the measure count rate
    /// </summary>
    public string MeasureCountRate
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureCountRate));
    }

    /// <summary>
    /// Value corresponding to count rate unity
    /// </summary>
    public string UnityCountRate
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(UnityCountRate));
    }

    /// <summary>
    /// Value corresponding to measure dose rate
    /// </summary>
    public string MeasureDoseRate
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureDoseRate));
    }

    /// <summary>
    /// Value corresponding to dose rate unity
    /// </summary>
    public string UnityDoseRate
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(UnityDoseRate));
    }
    
    /// <summary>
    /// Value corresponding to measure cumulative dose
    /// </summary>
    public string MeasureCumulativeDose
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureCumulativeDose));
    }

    /// <summary>
    /// Value corresponding to cumulative dose value
    /// </summary>
    public string UnityCumulativeDose
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(UnityCumulativeDose));
    }

    /// <summary>
    /// This method set the monthly dose
    /// </summary>
    public void SetMonthlyDose()
    {
        // The monthly estimate is derived from the average dose rate, not from the cumulative dose
        // of this measure.
        var valueMonthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = valueMonthlyDose.SetCumulativeDoseUnity().cumulativeDose;
        UnityCumulativeDoseInMonth = valueMonthlyDose.SetCumulativeDoseUnity().cumulativeDoseUnity;
        // The visibility is a computed property with no backing value, so its change is announced
        // here once the monthly values are set.
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// Value to see if we set the monthly dose or no. We no see the monthly dose when it's over 100 mSv
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth => (_measureActual.CumulativeDose <= 100000);

    /// <summary>
    /// Value corresponding to dose of month
    /// </summary>
    public string MeasureCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// Value corresponding to monthly dose unity 
    /// </summary>
    public string UnityCumulativeDoseInMonth
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(UnityCumulativeDoseInMonth));
    }

    /// <summary>
    /// This value correspond to the cumulative dose in percent. Use to set for exemple the value of the progressBar
    /// </summary>
    public double ProgressBarValue
    {
        get => GetValue<double>();
        set => SetValue(value, nameof(ProgressBarValue));
    }

    /// <summary>
    /// This value correspond to the color of measure depending on the cumulative dose value in measure 
    /// </summary>
    public string MeasureColor
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureColor));
    }

    /// <summary>
    /// This value correspond to the title of area of measure actually
    /// </summary>
    public string MeasureAreaTitle
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureAreaTitle));
    }

    /// <summary>
    /// This value set the measure area title in VM
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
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
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
    }

    /// <summary>
    /// Value corresponding to the scan by the user
    /// </summary>
    public string ScanResult
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(ScanResult));
    }

    /// <summary>
    /// Value to see the result of scan in page. It manage the visibility of Frame result
    /// </summary>
    public bool IsVisibleResult
    {
        get => GetValue<bool>();
        set => SetValue(value, nameof(IsVisibleResult));
    }

    /// <summary>
    /// This method set the visibility of buttons and frame containing result from scan page
    /// </summary>
    public void SetVisibleButtonsAndResult(bool isResult, string valueScan = "")
    {
        IsVisibleResult = isResult;
        ScanResult = valueScan;
    }

    /// <summary>
    /// This method start the scan page after navigate to QRCode/CodeBar scan page. With this method, we navigate
    /// and transmitt directly this page if the QRCodeOrBarCodeMeasurePage to not call a dependency
    /// </summary>
    public void StartQrCodeAndCodeBarScanPage()
    {
        // The page receives this instance so it can report its result through
        // SetVisibleButtonsAndResult. The push is not awaited.
        Shell.Current.Navigation.PushAsync(new QrCodeOrBarCodeMeasurePage(this));
    }

    /// <summary>
    /// The comment value this is the comment of user for measure in special sensor (now specific to VallatraArm)
    /// </summary>
    public string MeasureComment
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(MeasureComment));
    }

    /// <summary>
    /// This method take the default comment in table Settings and paste it in data:bind of VM
    /// </summary>
    private void GetDefaultComment()
    {
        // This assumes the settings table holds at least one row. Select()[0] throws on an empty
        // table.
        MeasureComment = new MeasureSettings().Select()[0].Comment;
    }

    /// <summary>
    /// Value corresponding to the path picture
    /// </summary>
    public string PicturePath
    {
        get => GetValue<string>();
        set => SetValue(value, nameof(PicturePath));
    }

    /// <summary>
    /// Value corresponding to visibility of picture manager. It up all the control work with picture
    /// </summary>
    public bool PictureIsVisible
    {
        get => GetValue<bool>();
        set => SetValue(value, nameof(PictureIsVisible));
    }

    /// <summary>
    /// This value take a picture and set it in VM
    /// </summary>
    public async Task TakePicture()
    {
        if (MediaPicker.Default.IsCaptureSupported)
        {
            try
            {
                var photo = await MediaPicker.Default.CapturePhotoAsync();

                if (photo is not null)
                {
                    // The captured photo is copied into the app cache under its own file name.
                    // PicturePath points to that copy.
                    string localFilePath = Path.Combine(FileSystem.CacheDirectory, photo.FileName);

                    using Stream sourceStream = await photo.OpenReadAsync();
                    using FileStream localFileStream = File.OpenWrite(localFilePath);

                    await sourceStream.CopyToAsync(localFileStream);

                    PicturePath = localFilePath;
                    PictureIsVisible = true;
                }
            }
            catch (PermissionException ex)
            {
                // Only permission errors are caught here. Any other exception from capture or copy
                // reaches the caller.
                await SnackbarError.Instance.ShowSnackbar(AppRes.VeldeLiaMeasureSummaryPage_SnackbarError_NeedCameraAuthorization);
            }
        }
    }

    /// <summary>
    /// This method select the picture in the gallery 
    /// </summary>
    public async Task SelectPicture()
    {
        if (MediaPicker.Default.IsCaptureSupported)
        {
            try
            {
                var result = await MediaPicker.Default.PickPhotoAsync();

                if (result is not null)
                {
                    PicturePath = result.FullPath;
                    PictureIsVisible = true;
                }
            }
            catch (PermissionException ex)
            {
                // Only permission errors are caught. A cancelled pick returns null and leaves the
                // current picture unchanged.
                await SnackbarError.Instance.ShowSnackbar(AppRes.VeldeLiaMeasureSummaryPage_SnackbarError_NeedFilesAuthorization);
            }
        }
    }

    /// <summary>
    /// This method save the measure and send it to VallatraWeb if it's allowed 
    /// </summary>
    public async void SaveMeasure()
    {
        // Reset the error state of the title entry
        hasErrorMeasureTitle = false;
        // The error border is cleared before saving. SetErrorOnEntry is the only place that sets
        // it again.
        OnPropertyChanged(nameof(MeasureTitleBorderColor));

        // transmit the datas to model before convert it in JSON
        SetMeasureToStore();

        // Save the measure in local Database
        _measureActual.Insert();
        // Navigate to Measure page
        Shell.Current.Navigation.PopAsync();
        // verify if user authorize the sending of datas to VallatraWeb if yes, send it to VallatraWeb
        if(AppSettings.Select()[0].IsSharedDatasVallatraWeb && LicenceVallatraWeb.Select().Any() && _measureActual.SensorName.Split(" ")[0] == "VallatraStick")
        {
            // The measure is sent only after it is inserted locally, and the page has already been
            // popped without awaiting. The condition also needs a first AppSettings row and a
            // sensor name whose first space-separated word is exactly "VallatraStick".
            if (await VallatraWebService.Instance.SendMeasureToVallatraWeb(_measureActual))
            {
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.MeasurePage_SnackbarInformation_MeasureSend);
                // IsSend is set and persisted only after a successful send. A failed send leaves
                // the stored measure marked as unsent.
                _measureActual.IsSend = true;
                _measureActual.Update();
            }
        }

        // Replace measures in measure Page
        MeasurePageViewModel.Instance.GetMeasures();
    }

    /// <summary>
    /// Take all datas in measure from user and set it in model Measure to be saved in Database
    /// </summary>
    private void SetMeasureToStore()
    {
        _measureActual.Title = MeasureTitle;
        _measureActual.ScanInfo = ScanResult;
        // The stored type is the VallatraStick model's Type only when the session sensor is that
        // singleton instance. Any other sensor is stored as 0.
        _measureActual.SensorType = GlobalSession.Instance.Sensor == Sensors.VallatraStick.VallatraStickModel.Instance ? (uint)Sensors.VallatraStick.VallatraStickModel.Instance.Type : (uint)0;
        _measureActual.Comment = MeasureComment;
        _measureActual.PicturePath = PicturePath;
    }

    #endregion
}
