/*
 * Shows one finished measurement on a desktop summary page and lets the user add a title, a
 * comment and a picture before saving it. The constructor copies the measure's colour, fills every
 * display string from the wrapped measure, then picks a regulation-area title from that colour.
 * SaveMeasure writes the user's inputs back onto the same measure object and inserts it. If data
 * sharing is on, a licence exists and the sensor is a VallatraStick, it also sends the measure to
 * VallatraWeb. In every case it then switches the main view to the measures list.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Desktop.Pages.MeasuresPages;
using VeldeLia.Services;
using VeldeLia.Utils.Units;
using VeldeLia.Sensors.VallatraStick;
using Microsoft.Maui;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

namespace VeldeLia.Desktop.ViewModels.PagesViewModels;

public class MeasureSummaryPageDesktopViewModel : BaseViewModel
{

    /// <summary>
    /// The single measure behind every property here; SaveMeasure mutates and stores this same
    /// instance.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;

    public MeasureSummaryPageDesktopViewModel(VeldeLiaMeasure measure)
    {
        _measureActual = measure;
        // Must run before SetMeasureAreaTitle, which compares MeasureColor against the
        // CumulativeDoseColor constants; SetDatasMeasure never sets it.
        this.MeasureColor = _measureActual.ColorCumulativeDose;
        SetDatasMeasure();
        SetMeasureAreaTitle();
    }

    public void SetDatasMeasure()
    {

        this.SensorName = _measureActual.SensorName;
        this.MeasureDate = _measureActual.StartDate.ToString("dd MMMM yyyy");
        this.MeasureStartHour = _measureActual.StartDate.ToString("HH:mm:ss");


        // Duration is read as seconds, and only the Hours, Minutes and Seconds parts are shown, so
        // whole days drop out: 90061 s displays as "01h:01m:01s".
        TimeSpan t = TimeSpan.FromSeconds(_measureActual.Duration);
        this.MeasureDuration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);

        // SetCountRateUnity yields a pair of value text and unit text; it is evaluated once per
        // part.
        this.MeasureCountRate = _measureActual.AverageCountRate.SetCountRateUnity().Item1;
        this.UnityCountRate = _measureActual.AverageCountRate.SetCountRateUnity().Item2;

        this.MeasureDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().Item1;
        this.UnityDoseRate = _measureActual.AverageDoseRate.SetDoseRateUnity().Item2;

        this.MeasureCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item1;
        this.UnityCumulativeDose = _measureActual.CumulativeDose.SetCumulativeDoseUnity().Item2;

        ProgressBarValue = _measureActual.DoseBarProgress;

        GetDefaultComment();
        SetMonthlyDose();

        // A fresh summary starts with no picture; SelectPicture is what makes one visible.
        PicturePath = "";
        PictureIsVisible = false;

    }


    #region Title

    public string MeasureTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }


    /// <summary>
    /// Set only by SetErrorOnEntry and cleared at the start of SaveMeasure.
    /// </summary>
    bool hasErrorMeasureTitle = false;
    /// <summary>
    /// Computed rather than stored through SetValue, so every change of the flag is announced by
    /// hand with OnPropertyChanged. Both colours come by key from the first merged resource
    /// dictionary.
    /// </summary>
    public Color MeasureTitleBorderColor
    {
        get
        {
            if (!hasErrorMeasureTitle)
            {
                return (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray500"];
            }
            return (Color)Application.Current.Resources.MergedDictionaries.First()["VallatraRed"];
        }
    }

    /// <summary>
    /// Switches the title border to the error colour; it stays so until SaveMeasure resets the
    /// flag.
    /// </summary>
    public void SetErrorOnEntry()
    {
        hasErrorMeasureTitle = true;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
    }

    #endregion

    #region Summary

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


    public void SetMonthlyDose()
    {
        // The monthly figure is derived from the average dose rate, not from the cumulative dose,
        // then formatted with the same unit helper as the cumulative dose.
        double dose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);

        MeasureCumulativeDoseInMonth = dose.SetCumulativeDoseUnity().Item1;
        UnityCumulativeDoseInMonth = dose.SetCumulativeDoseUnity().Item2;

        // The visibility property has no backing value, so it is notified explicitly.
        OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
    }

    public bool IsVisibleMeasureCumulativeDoseInMonth
    {
        // Tests the measured cumulative dose, not the monthly estimate; a dose of exactly 100000
        // is still visible.
        get => _measureActual.CumulativeDose <= 100000d;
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

    public Double ProgressBarValue
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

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
    /// If MeasureColor matches none of the six constants, MeasureAreaTitle is left unset.
    /// </summary>
    void SetMeasureAreaTitle()
    {
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            MeasureAreaTitle = Resources.Strings.AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
        }
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
        {
            MeasureAreaTitle = Resources.Strings.AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
        {
            MeasureAreaTitle = Resources.Strings.AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
        {
            MeasureAreaTitle = Resources.Strings.AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = Resources.Strings.AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
        }
        else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = Resources.Strings.AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
        }
    }

    #endregion

    #region Comment

    public string MeasureComment
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    void GetDefaultComment()
    {
        // Takes the comment of the first MeasureSettings row, so at least one row must exist.
        MeasureComment = new MeasureSettings().Select()[0].Comment;
    }

    #endregion

    #region Picture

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
    /// Path of the cached copy, which is what gets stored; PicturePath keeps the picked file's
    /// original location for display.
    /// </summary>
    string _picturePathToSave = "";

    public async Task SelectPicture()
    {
        {

            var photo = await MediaPicker.Default.PickPhotoAsync();

            if (photo != null)
            {
                // Prefixes the picked file name with ten random digits, each 0 to 8 because the
                // upper bound of Next is exclusive, e.g. "0381726455photo.jpg".
                string localFilePath = Path.Combine(FileSystem.CacheDirectory, string.Join("", Enumerable.Range(1, 10).Select(_ => new Random().Next(0, 9)).ToList()) + photo.FileName);

                using Stream sourceStream = await photo.OpenReadAsync();
                using FileStream localFileStream = File.OpenWrite(localFilePath);

                // The copy completes before either path is exposed, so the stored path points to a
                // written file.
                await sourceStream.CopyToAsync(localFileStream);

                PicturePath = photo.FullPath;
                _picturePathToSave = localFilePath;
                PictureIsVisible = true;
            }
        }
    }
    #endregion

    /// <summary>
    /// async void, so callers cannot await it or observe its exceptions. It clears the title error,
    /// copies inputs onto the measure, inserts, optionally sends, and then navigates.
    /// </summary>
    public async void SaveMeasure()
    {
        hasErrorMeasureTitle = false;
        OnPropertyChanged(nameof(MeasureTitleBorderColor));
        SetMeasureToStore();
        // The local insert comes before any send, so the measure is kept even when sending fails.
        // IsSend is only set and saved after a successful send.
        _measureActual.Insert();

        List<AppSettings> settings = AppSettings.Select();

        if (settings[0].IsSharedDatasVallatraWeb)
        {

            List<LicenceVallatraWeb> licences = LicenceVallatraWeb.Select();

            // Only the first space-separated word of the sensor name is compared; "VallatraStick
            // 12" qualifies.
            if (licences.Any() && _measureActual.SensorName.Split(" ")[0] == "VallatraStick")
            {
                var isSend = await VallatraWebService.Instance.SendMeasureToVallatraWeb(_measureActual);
                if (isSend)
                {
                    await Toast.Make(Resources.Strings.AppRes.MeasurePage_SnackbarInformation_MeasureSend, ToastDuration.Long).Show();
                    _measureActual.IsSend = true;

                    _measureActual.Update();

                }
            }

        }
        // Runs whether or not the measure was sent, replacing the page and reloading the list.
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
        MeasuresPageDesktopViewModel.Instance.GetMeasures(0);


    }

    void SetMeasureToStore()
    {
        _measureActual.Title = this.MeasureTitle;
        // The stick's own Type is recorded only when the session sensor is the VallatraStick
        // singleton; any other sensor stores 0.
        _measureActual.SensorType = (uint)(GlobalSession.Instance.Sensor == VallatraStickModel.Instance ? (int)VallatraStickModel.Instance.Type : 0);
        _measureActual.Comment = MeasureComment;
        // Empty when no picture was chosen, since the field starts as an empty string.
        _measureActual.PicturePath = _picturePathToSave;
        _measureActual.ScanInfo = "";
    }

}
