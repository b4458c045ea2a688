/*
 * Backs the summary page shown for a VeldeLia measure before it is stored. The constructor copies
 * the measure's values into notifying display properties and hides any scan result. While the page
 * is open, the user can edit the title and comment, attach a scan result through the scanner page,
 * and take or pick a picture. SaveMeasure writes those edits back into the measure, inserts it,
 * leaves the page, and sends it to the web service when that is enabled in settings. Finally it
 * reloads the measures list. The private error flag only drives the title border color:
 * SetErrorOnEntry raises it and SaveMeasure clears it.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;
using VeldeLia.VallatraWeb;
using VeldeLia.Utils.Units;
using System.Threading.Tasks;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.VeldeLiaMeasuresPagesViewModels;

public class VeldeLiaMeasureSummaryPageViewModel : BaseViewModel
{
    /// <summary>
    /// When true, the title entry border uses the "VallatraRed" resource instead of "DarkGray500".
    /// </summary>
    private bool _hasErrorMeasureTitle;
    /// <summary>
    /// The measure being summarized. It gains the user's edits and is inserted into the local store
    /// only when SaveMeasure runs.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;

    public VeldeLiaMeasureSummaryPageViewModel(VeldeLiaMeasure measure)
    {
        _measureActual = measure;
        SetDatasMeasure();
        SetVisibleButtonsAndResult(false);
    }

    /// <summary>
    /// Fills every display property from the measure. MeasureColor must be set before
    /// SetMeasureAreaTitle, which compares against it. The picture state starts empty and hidden.
    /// </summary>
    public void SetDatasMeasure()
    {
        SensorName = _measureActual.SensorName;
        MeasureDate = _measureActual.StartDate.ToString("dd MMMM yyyy");
        MeasureStartHour = _measureActual.StartDate.ToString("HH:mm:ss");
        // Duration is in seconds. Example: 3725 gives "01h:02m:05s".
        var tempTimeSpan = System.TimeSpan.FromSeconds(_measureActual.Duration);
        MeasureDuration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
          tempTimeSpan.Hours, tempTimeSpan.Minutes, tempTimeSpan.Seconds);
        MeasureCountRate = _measureActual.AverageCountRate.SetCountRateUnity().Item1;
        UnityCountRate = _measureActual.AverageCountRate.SetCountRateUnity().Item2;
        MeasureDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;
        UnityDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;
        MeasureCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;
        ProgressBarValue = _measureActual.DoseBarProgress;
        MeasureColor = _measureActual.ColorCumulativeDose;
        GetDefaultComment();
        SetMonthlyDose();
        SetMeasureAreaTitle();
        PicturePath = "";
        PictureIsVisible = false;
    }

    #region Title

    public string MeasureTitle
    {
        get => GetValue<string>(nameof(MeasureTitle));
        set => SetValue(value, nameof(MeasureTitle));
    }

    /// <summary>
    /// Both colors are looked up by key in the first merged resource dictionary of the running
    /// application. The getter is computed on each call, so it changes only when OnPropertyChanged
    /// is raised for it.
    /// </summary>
    public Microsoft.Maui.Graphics.Color MeasureTitleBorderColor
    {
        get
        {
            if (!_hasErrorMeasureTitle)
                return (Application.Current?.Resources.MergedDictionaries.First()["DarkGray500"] as Microsoft.Maui.Graphics.Color)!;
            return (Application.Current?.Resources.MergedDictionaries.First()["VallatraRed"] as Microsoft.Maui.Graphics.Color)!;
        }
    }

    /// <summary>
    /// Marks the title entry as invalid and refreshes the border color. Nothing in this class
    /// validates the title; the flag is set only when this is called.
    /// </summary>
    public void SetErrorOnEntry()
    {
        _hasErrorMeasureTitle = true;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
    }

    #endregion

    #region Radiation device datas

    public string SensorName
    {
        get => GetValue<string>(nameof(SensorName));
        set => SetValue(value, nameof(SensorName));
    }

    public string MeasureDate
    {
        get => GetValue<string>(nameof(MeasureDate));
        set => SetValue(value, nameof(MeasureDate));
    }

    public string MeasureStartHour
    {
        get => GetValue<string>(nameof(MeasureStartHour));
        set => SetValue(value, nameof(MeasureStartHour));
    }

    public string MeasureDuration
    {
        get => GetValue<string>(nameof(MeasureDuration));
        set => SetValue(value, nameof(MeasureDuration));
    }

    public string MeasureCountRate
    {
        get => GetValue<string>(nameof(MeasureCountRate));
        set => SetValue(value, nameof(MeasureCountRate));
    }

    public string UnityCountRate
    {
        get => GetValue<string>(nameof(UnityCountRate));
        set => SetValue(value, nameof(UnityCountRate));
    }

    public string MeasureDoseRate
    {
        get => GetValue<string>(nameof(MeasureDoseRate));
        set => SetValue(value, nameof(MeasureDoseRate));
    }

    public string UnityDoseRate
    {
        get => GetValue<string>(nameof(UnityDoseRate));
        set => SetValue(value, nameof(UnityDoseRate));
    }

    public string MeasureCumulativeDose
    {
        get => GetValue<string>(nameof(MeasureCumulativeDose));
        set => SetValue(value, nameof(MeasureCumulativeDose));
    }

    public string UnityCumulativeDose
    {
        get => GetValue<string>(nameof(UnityCumulativeDose));
        set => SetValue(value, nameof(UnityCumulativeDose));
    }

    /// <summary>
    /// Turns the average dose rate into a monthly dose, split into a number and a unit. It also
    /// re-raises the visibility flag of that estimate.
    /// </summary>
    public void SetMonthlyDose()
    {
        var monthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
        MeasureCumulativeDoseInMonth = monthlyDose.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDoseInMonth = monthlyDose.SetCumulativeDoseUnity().Item2;
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    /// <summary>
    /// The monthly estimate is shown only while the measure's cumulative dose is at most 100000.
    /// </summary>
    public bool IsVisibleMeasureCumulativeDoseInMonth => _measureActual.CumulativeDose <= 100000;

    public string MeasureCumulativeDoseInMonth
    {
        get => GetValue<string>(nameof(MeasureCumulativeDoseInMonth));
        set => SetValue(value, nameof(MeasureCumulativeDoseInMonth));
    }

    public string UnityCumulativeDoseInMonth
    {
        get => GetValue<string>(nameof(UnityCumulativeDoseInMonth));
        set => SetValue(value, nameof(UnityCumulativeDoseInMonth));
    }

    public double ProgressBarValue
    {
        get => GetValue<double>(nameof(ProgressBarValue));
        set => SetValue(value, nameof(ProgressBarValue));
    }

    public string MeasureColor
    {
        get => GetValue<string>(nameof(MeasureColor));
        set => SetValue(value, nameof(MeasureColor));
    }

    public string MeasureAreaTitle
    {
        get => GetValue<string>(nameof(MeasureAreaTitle));
        set => SetValue(value, nameof(MeasureAreaTitle));
    }

    /// <summary>
    /// Maps the cumulative-dose color to a localized regulation-area label. A color matching none
    /// of the six constants leaves MeasureAreaTitle unset.
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
        else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
        else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
            MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
    }

    #endregion

    #region Scanner

    /// <summary>
    /// The scanned code text, stored into the measure's ScanInfo on save. The constructor sets it
    /// to "" rather than null.
    /// </summary>
    public string? ScanResult
    {
        get => GetValue<string?>(nameof(ScanResult));
        set => SetValue(value, nameof(ScanResult));
    }

    public bool IsVisibleResult
    {
        get => GetValue<bool>(nameof(IsVisibleResult));
        set => SetValue(value, nameof(IsVisibleResult));
    }

    /// <summary>
    /// The constructor calls this with false to hide the result area. Passing true with a value
    /// both shows the area and stores the value that SaveMeasure will keep.
    /// </summary>
    public void SetVisibleButtonsAndResult(bool isResult, string valueScan = "")
    {
        IsVisibleResult = isResult;
        ScanResult = valueScan;
    }

    /// <summary>
    /// The scanner page receives this view model, so it can report its result back through
    /// SetVisibleButtonsAndResult. The navigation task is not awaited.
    /// </summary>
    public void StartQrCodeAndCodeBarScanPage()
    {
        Shell.Current.Navigation.PushAsync(new QrCodeOrBarCodeMeasurePage(this));
    }

    #endregion

    #region Comment and pictures

    public string MeasureComment
    {
        get => GetValue<string>(nameof(MeasureComment));
        set => SetValue(value, nameof(MeasureComment));
    }

    /// <summary>
    /// Takes the default comment from the first MeasureSettings row. At least one settings row must
    /// exist, otherwise indexing [0] throws.
    /// </summary>
    private void GetDefaultComment()
    {
        MeasureComment = new MeasureSettings().Select()[0].Comment;
    }

    public string PicturePath
    {
        get => GetValue<string>(nameof(PicturePath));
        set => SetValue(value, nameof(PicturePath));
    }

    public bool PictureIsVisible
    {
        get => GetValue<bool>(nameof(PictureIsVisible));
        set => SetValue(value, nameof(PictureIsVisible));
    }

    /// <summary>
    /// Runs only when the device supports photo capture. A cancelled capture returns null and
    /// changes nothing. A PermissionException becomes an error snackbar asking for camera access;
    /// other exceptions propagate to the caller.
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
                    // Save the file into local storage
                    string localFilePath = Path.Combine(FileSystem.CacheDirectory, photo.FileName);

                    // Both streams are disposed when the method leaves this block, after the copy
                    // has completed.
                    using var sourceStream = await photo.OpenReadAsync();
                    using var localFileStream = File.OpenWrite(localFilePath);

                    await sourceStream.CopyToAsync(localFileStream);
                    PicturePath = localFilePath;
                    PictureIsVisible = true;
                }
            }
            catch (PermissionException)
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.VeldeLiaMeasureSummaryPage_SnackbarError_NeedCameraAuthorization);
            }
        }
    }

    /// <summary>
    /// Lets the user pick an existing photo. Unlike TakePicture, the file is not copied:
    /// PicturePath keeps the picked file's own full path. A missing permission becomes an error
    /// snackbar asking for file access.
    /// </summary>
    public async Task SelectPicture()
    {
        if (MediaPicker.Default.IsCaptureSupported)
        {
            try
            {
                var photo = await MediaPicker.Default.PickPhotoAsync();
                if (photo is not null) 
                {
                    PicturePath = photo.FullPath;
                    PictureIsVisible = true;
                }
            }
            catch (PermissionException)
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.VeldeLiaMeasureSummaryPage_SnackbarError_NeedFilesAuthorization);
            }
        }
    }

    #endregion

    #region Manage Measure

    /// <summary>
    /// The measure is stored locally, with IsSend false, before the page is popped. This keeps it
    /// saved even if the later upload fails. The upload runs only when the first AppSettings row
    /// enables it. The result's first item is the success flag; the second is an error code mapped
    /// to a readable message. The measures list is refreshed whatever the outcome. As an async void
    /// method, it gives the caller nothing to await.
    /// </summary>
    public async void SaveMeasure()
    {
        // Clears any earlier title error so the border returns to the normal color.
        _hasErrorMeasureTitle = false;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
        SetMeasureToStore();
        _measureActual.IsSend = false;
        _measureActual.Insert();
        await Shell.Current.Navigation.PopAsync();
        if (AppSettings.Select()[0].IsActivateRadiameterSendDatas)
        {
            var sendRes = await VallatraWebService.Instance.SendMeasure(_measureActual);
            // On success, the already inserted row is updated so that it records the measure as
            // sent.
            if (sendRes.Item1 == true)
            {
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.MeasurePage_SnackbarInformation_MeasureSend);
                _measureActual.IsSend = true;
                _measureActual.Update();
            }
            else
                await SnackbarError.Instance.ShowSnackbar(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(sendRes.Item2));
        }
        MeasurePageViewModel.Instance.GetMeasures(0);
    }

    /// <summary>
    /// Save new parameters of measure in local Datas
    /// </summary>
    private void SetMeasureToStore()
    {
        // Copies the user-editable fields into the measure. It runs before Insert so that they are
        // part of the stored row.
        _measureActual.Title = MeasureTitle;
        _measureActual.ScanInfo = ScanResult;
        _measureActual.Comment = MeasureComment;
        _measureActual.PicturePath = PicturePath;
    }

    #endregion
}
