/*
 * Drives the app end to end on a simulated Android shell and a simulated WinUI desktop through
 * TestApp.Run, then checks labels, snackbars, dialogs, the screen shown and the rows stored.
 * Measures are produced by a simulated BLE Stick (TakeMeasure) or by a USB sensor fed frame by
 * frame (Feed), so durations and doses follow from frame counts. Store and StoreMany seed the
 * database before a list test, and Titles and Texts read back what the list and the labels show.
 * The rule tests at the end call MeasureComputer, TimeConverters and the unit extensions directly,
 * with no UI.
 */
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Plugin.BLE;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Sliders;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureDetailsComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.VeldeLiaMeasuresViewsDesktop;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.Views.MeasuresViews;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureDetailComponents;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;
using VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;
using VeldeLia.Mobile.Views.SettingsViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Tests.Helpers;
using VeldeLia.Utils.Converters;
using VeldeLia.Utils.Units;
using ZXing.Net.Maui.Controls;

namespace VeldeLia.Tests;

/// <summary>Taking, saving, finding and deleting measures, their settings; the rules they rest on.</summary>
public class MeasuresTests
{
    #region Mobile

    /// <summary>
    /// Three frames of a free-time measure give a Duration of 3 and a dose of 1800 µSv/h × 3 s /
    /// 3600 = 1.5 µSv, the values asserted on the single stored row.
    /// </summary>
    [Fact]
    public Task SummaryRefusesAnEmptyTitleThenSavesOrCancelsThenAnInstantMeasureEnds() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await Choose(app, AppRes.MeasureSettingsPage_CardTitle_FreeTimeMeasure);
        await app.TakeMeasure(stick, frames: 3, stop: true);
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        // Saving with no title only raises a snackbar, and the summary page stays open.
        Assert.Contains(Snackbar.Shown, snackbar => snackbar.Text == AppRes.VeldeLiaSummaryPage_Snackbar_MeasureNoTitle);
        Assert.IsType<VeldeLiaMeasureSummaryPage>(app.Screen);

        // Title and comment are set in one UI-thread call, before the second save is tried.
        await app.Ui(() =>
        {
            app.Find<Entry>().Text = "Cave";
            app.Find<Editor>().Text = "sous-sol";
        });
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        await app.Until(() => app.Screen is MeasurePage);
        // One frame counts as one second here: 601 frames give 601 s, shown as 00h:10m:01s.
        await app.TakeMeasure(stick, frames: 601, stop: true);
        Assert.Contains("00h:10m:01s", await Texts(app));
        await app.Click(AppRes.MeasureSummaryPage_Button_Cancel);
        // The cancel must be confirmed in CancelMeasureDialog before the list page comes back.
        await app.Click(AppRes.CancelMeasureDialog_Button_Validate, CancelMeasureDialog.Instance);
        await app.Until(() => app.Screen is MeasurePage);
        // Start, then stop at once: the measure has no length, so the app refuses it with a
        // snackbar shown asynchronously, hence Until.
        await app.Ui(() => app.Find<SfButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        await app.Ui(() => app.Find<SfButton>(root: app.Find<VeldeLiaMesureRunningArea>()).SendClicked());
        await app.Until(() => Snackbar.Shown.Any(snackbar => snackbar.Text == AppRes.MeasurePage_Snackbar_MeasureTooShort));

        // Only "Cave" is stored: neither the cancelled 601 s measure nor the too-short one left a
        // row.
        var row = Assert.Single(await app.Ui(() => new VeldeLiaMeasure().Select()));
        Assert.Equal(("Cave", "sous-sol", 3, 1.5), (row.Title, row.Comment, row.Duration, row.CumulativeDose));

        await Choose(app, AppRes.MeasureSettingsPage_CardTitle_InstantMeasure);
        await app.TakeMeasure(stick, frames: 1);
        Assert.Contains("00h:00m:01s", await Texts(app));
    });

    /// <summary>
    /// The default finite measure lasts 2 s, so three frames end it and open the summary with no
    /// stop.
    /// </summary>
    [Fact]
    public Task FiniteMeasureEndsAtItsTimeOnTheSummaryAndTakesTheScannedCodeAndPhoto() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await app.TakeMeasure(stick, frames: 3);

        var texts = await Texts(app);
        Assert.Contains("00h:00m:02s", texts);
        Assert.Contains(N(40), texts);
        Assert.Contains(N(1.8), texts);
        Assert.Contains("mSv/h", texts);
        Assert.Contains(N(1), texts); // 1800 µSv/h during the 2 s of the default finite measure
        Assert.Contains(AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea, texts);

        await app.Click(AppRes.MeasureSummaryPage_Button_QrCode);
        // A detected barcode closes the scanner and returns to the summary, which then shows the
        // scanned text.
        await app.Ui(() => app.Find<CameraBarcodeReaderView>().SendBarcodesDetected("LOT-42"));
        await app.Until(() => app.Screen is VeldeLiaMeasureSummaryPage);
        Assert.Contains("LOT-42", await Texts(app));

        // Photo capture is stubbed: the picker reports capture as supported and returns a file
        // holding the text "jpeg", so the stored PicturePath can be checked by its contents.
        MediaPicker.CaptureSupported = true;
        MediaPicker.CapturePhotoResult = new FileResult(Path.Combine(app.Folder, "photo.jpg"));
        File.WriteAllText(MediaPicker.CapturePhotoResult.FullPath, "jpeg");
        await app.Ui(() => app.Find<ImageButton>().SendClicked());
        await app.Until(() => app.All<Image>().Any(image => image.IsVisible && (image.Source as FileImageSource)?.File.EndsWith("photo.jpg") == true));
        // A title is still required before the save goes through.
        await app.Ui(() => app.Find<Entry>().Text = "Lot");
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        await app.Until(() => app.Screen is MeasurePage);
        var row = Assert.Single(await app.Ui(() => new VeldeLiaMeasure().Select()));
        Assert.Equal("LOT-42", row.ScanInfo);
        Assert.Equal("jpeg", File.ReadAllText(row.PicturePath));
    });

    /// <summary>
    /// Store dates Cave −3 d, Forêt −2 d, Toit −1 d and Vol AF12 today, hence newest first. The
    /// sort button orders them by cumulative dose, highest first: Toit 5, Forêt 3, Cave 2, Vol AF12
    /// 1.
    /// </summary>
    [Fact]
    public Task ListShowsNewestFirstFiltersSortsAndOpensTheRightDetail() => TestApp.Run(TestApp.Android, async app =>
    {
        await Store(app);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        var list = await app.Ui(() => app.Find<MeasureList>());
        Assert.Equal(new[] { "Vol AF12", "Toit", "Forêt", "Cave" }, await Titles(app, list));
        await app.Click(AppRes.MeasurePage_Button_SortList);
        Assert.Equal(new[] { "Toit", "Forêt", "Cave", "Vol AF12" }, await Titles(app, list));

        // "SOUS" matches only Cave, through its comment "sous-sol", so the filter ignores case and
        // searches comments as well as titles.
        await app.Ui(() => app.Find<Entry>().Text = "SOUS");
        Assert.Equal(new[] { "Cave" }, await Titles(app, list));
        // The detail page follows the measure kind: a VeldeLia measure, a ground series, or a
        // series flagged IsCosmicOnAirMeasure (Vol AF12).
        foreach (var (search, page) in new[] { ("Cave", typeof(VeldeLiaMeasureDetailPage)), ("Forêt", typeof(OpenRadiationDetailPage)), ("Vol", typeof(CosmicOnAirMeasureDetailPage)) })
        {
            // The search entry is looked up under the page shown, after the previous detail page
            // has been popped.
            await app.Ui(() => app.Find<Entry>(root: app.Shell.CurrentPage).Text = search);
            await app.Ui(() => list.SendItemTapped(list.DataSource.DisplayItems.Single()));
            Assert.IsType(page, app.Screen);
            Assert.Contains(((Measure)list.DataSource.DisplayItems.Single()).Title, await Texts(app));
            await app.Ui(() => app.Shell.Navigation.PopAsync());
        }
    });

    [Fact]
    public Task MeasuresAreDeletedFromTheListAndFromADetailPage() => TestApp.Run(TestApp.Android, async app =>
    {
        await Store(app);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        var list = await app.Ui(() => app.Find<MeasureList>());
        await app.Click(AppRes.MeasurePage_Button_Select);
        await app.Ui(() => app.Check(AppRes.MeasurePage_CheckboxText_SelectAll));
        // Select all marks all four seeded measures: two VeldeLia measures and two series.
        Assert.Equal(4, MeasurePageViewModel.Instance.SelectedMeasures.Count);
        await app.Ui(() => app.Check(AppRes.MeasurePage_CheckboxText_SelectAll, false));
        foreach (var title in new[] { "Cave", "Forêt" })
            await app.Ui(() => list.TapItem<Measure>(measure => measure.Title == title));
        await app.Click(AppRes.MeasurePage_Button_Delete);
        Assert.Equal(new[] { "Vol AF12", "Toit" }, await Titles(app, list));

        // The first displayed item is the newest, Vol AF12, a cosmic series, deleted through its
        // detail page after confirming in DeleteDialogue.
        await app.Ui(() => list.SendItemTapped(list.DataSource.DisplayItems.First()));
        await app.Click(AppRes.OpenRadiationMeasureDetailPage_Button_Delete);
        await app.Click(AppRes.MeasureDetailPage_DialogButton_Delete, DeleteDialogue.Instance);
        await app.Until(() => app.Screen is MeasurePage);
        Assert.Equal(new[] { "Toit" }, await Titles(app, list));
        await OnlyToitIsStored(app);
    });

    /// <summary>
    /// A saved setting survives closing and reopening the page, reset puts the stored MeasureTime
    /// back to 30, and the last entry then sets a 3 s finite measure, which ends after four frames.
    /// </summary>
    [Fact]
    public Task SavedSettingsAreUsedByTheNextMeasure() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await app.Ui(() => app.Find<ImageButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        Assert.IsType<MeasureSettingsPage>(app.Screen);
        await app.Ui(() => app.All<Entry>().First().Text = "25");
        await app.Click(AppRes.MeasureSettingsPage_Button_Save);
        await app.Click(AppRes.MeasureSettingsPage_Button_Close);
        await app.Ui(() => app.Find<ImageButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        Assert.Equal("25", await app.Ui(() => app.All<Entry>().First().Text)); // a day and an hour
        await app.Ui(() => app.All<Entry>().ElementAt(1).Text = "5");
        await app.Click(AppRes.MeasureSettingsPage_Button_ResetSettings);
        Assert.Equal(30, await app.Ui(() => new MeasureSettings().SelectFirst().MeasureTime));
        await app.Ui(() => app.All<Entry>().Last().Text = "3");
        await app.Click(AppRes.MeasureSettingsPage_Button_Save);
        await app.Click(AppRes.MeasureSettingsPage_Button_Close);
        await app.TakeMeasure(stick, frames: 4);
        Assert.Contains("00h:00m:03s", await Texts(app));

        // 49 old measures plus the one being saved make 50. Starting another then opens the count
        // alert instead of a measure.
        await StoreMany(app, 49);
        await app.Ui(() => app.Find<Entry>().Text = "50e");
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        await app.Until(() => app.Screen is MeasurePage);
        await app.Ui(() => app.Find<SfButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        // Both conditions are read in one UI call, so they describe the same moment.
        Assert.True(await app.Ui(() => NumberMeasureAlertDialog.Instance.IsOpen && !GlobalSession.Instance.IsMeasureStarted));
    });

    #endregion

    #region Desktop

    [Fact]
    public Task DesktopSummaryRefusesAnEmptyTitleSavesThenClosesAnInstantMeasure() => TestApp.Run(TestApp.WinUI, async app =>
    {
        // The USB sensor is disposed at the end of the test through using.
        using var stick = await MeasuresMenu(app);
        await app.StartOnDesktop();
        // Frames are sent until the default finite measure ends on its summary.
        await Feed(app, stick, () => app.Screen is VeldeLiaMeasureSummaryPageDesktop);
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        Assert.IsType<VeldeLiaMeasureSummaryPageDesktop>(app.Screen);
        // On desktop an empty title is flagged by the entry's stroke taking the VallatraRed
        // resource, and the page stays open.
        Assert.Equal(app.Application.Resources["VallatraRed"], await app.Ui(() => app.Find<SimpleEntryDesktop>().Stroke));

        await app.Ui(() =>
        {
            app.Find<Entry>().Text = "Cave";
            app.Find<Editor>().Text = "sous-sol";
        });
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        Assert.IsType<MeasuresPageDesktop>(app.Screen);

        // An instant measure lasts one second: 1800 µSv/h over 1 s gives 0.5 µSv.
        await Choose(app, AppRes.MeasureSettingsPage_CardTitle_InstantMeasure);
        await app.StartOnDesktop();
        await Feed(app, stick, () => app.Screen is VeldeLiaMeasureSummaryPageDesktop);
        var texts = await Texts(app);
        Assert.Contains("00h:00m:01s", texts);
        Assert.Contains(N(40), texts);
        Assert.Contains(N(1.8), texts);
        Assert.Contains(N(0.5), texts); // 1800 µSv/h during a second
        Assert.Contains(AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea, texts);
        // Closing the instant summary saves nothing: only the titled Cave row is in the database.
        await app.Click(AppRes.MeasureDetailPage_Button_Close);
        Assert.IsType<MeasuresPageDesktop>(app.Screen);

        var row = Assert.Single(await app.Ui(() => new VeldeLiaMeasure().Select()));
        Assert.Equal(("Cave", "sous-sol"), (row.Title, row.Comment));
    });

    [Fact]
    public Task DesktopListShowsNewestFirstFiltersAndOpensTheRightDetail() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await Store(app);
        await app.Menu(AppRes.AppShell_Menu_Measures);
        Assert.Equal(new[] { "Vol AF12", "Toit", "Forêt", "Cave" }, await Titles(app, await app.Ui(() => app.Find<MeasureListDesktop>())));
        // "sous" finds Cave by its comment. The menu is reopened on each pass instead of popping
        // the detail page.
        foreach (var (search, page) in new[] { ("sous", typeof(VeldeLiaMeasureDetailsPageDesktop)), ("Forêt", typeof(OpenRadiationDetailPageDesktop)), ("Vol", typeof(CosmicOnAirDetailPageDesktop)) })
        {
            await app.Menu(AppRes.AppShell_Menu_Measures);
            var list = await app.Ui(() => app.Find<MeasureListDesktop>());
            await app.Ui(() => app.Find<Entry>().Text = search);
            // The measure is taken before the tap, so its title can be checked on the detail page.
            var measure = (Measure)await app.Ui(() => list.DataSource.DisplayItems.Single());
            await app.Ui(() => list.SendItemTapped(measure));
            Assert.IsType(page, app.Screen);
            Assert.Contains(measure.Title, await Texts(app));
        }
    });

    [Fact]
    public Task DesktopMeasuresAreDeletedFromTheListAndFromADetailPage() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await Store(app);
        await app.Menu(AppRes.AppShell_Menu_Measures);
        var list = await app.Ui(() => app.Find<MeasureListDesktop>());
        await app.Click(AppRes.MeasurePage_Button_Select);
        foreach (var title in new[] { "Cave", "Forêt" })
            await app.Ui(() => list.TapItem<Measure>(measure => measure.Title == title));
        await app.Click(AppRes.MeasuresPage_DesktopButton_Delete);
        Assert.Equal(new[] { "Vol AF12", "Toit" }, await Titles(app, list));

        await app.Ui(() => list.SendItemTapped(list.DataSource.DisplayItems.First()));
        await app.Click(AppRes.OpenRadiationMeasureDetailPage_Button_Delete);
        // The series delete is confirmed in DeleteDialogDesktop, and the list is found again
        // because the screen has changed.
        await app.Click(AppRes.MeasureDetailPage_DialogButton_Delete, DeleteDialogDesktop.Instance);
        Assert.Equal(new[] { "Toit" }, await Titles(app, await app.Ui(() => app.Find<MeasureListDesktop>())));
        await OnlyToitIsStored(app);
    });

    [Fact]
    public Task DesktopSettingsAreUsedByTheNextMeasureUntilFiftyAreStored() => TestApp.Run(TestApp.WinUI, async app =>
    {
        using var stick = await MeasuresMenu(app);
        await app.StartOnDesktop(settings: true);
        await app.Ui(() => app.All<Entry>().First().Text = "25");
        await app.Click(AppRes.MeasureSettingsPage_Button_Save);
        await app.Click(AppRes.MeasureSettingsPage_Button_Close);
        await app.StartOnDesktop(settings: true);
        Assert.Equal("25", await app.Ui(() => app.All<Entry>().First().Text)); // a day and an hour
        await app.Ui(() => app.All<Entry>().ElementAt(1).Text = "5");
        await app.Click(AppRes.MeasureSettingsPage_Button_ResetSettings);
        Assert.Equal(30, await app.Ui(() => new MeasureSettings().SelectFirst().MeasureTime));
        // Free-time measure: it runs until stopped, so frames are sent until the timer shows 03
        // seconds, then the running component's button stops it.
        await app.Ui(() => TapCard(app, AppRes.MeasureSettingsPage_CardTitle_FreeTimeMeasure));
        await app.Click(AppRes.MeasureSettingsPage_Button_Save);
        await app.Click(AppRes.MeasureSettingsPage_Button_Close);
        await app.StartOnDesktop();
        await Feed(app, stick, () => MeasuresPageViewModelDesktop.Instance.TimerSecondesValue == "03");
        await app.Ui(() => app.Find<ImageButton>(root: app.Find<MeasureRunningComponentDesktop>()).SendClicked());
        Assert.Contains("00h:00m:03s", await Texts(app));

        // As on mobile, 49 seeded rows plus the saved "50e" reach 50 stored measures, which blocks
        // the next start.
        await StoreMany(app, 49);
        await app.Ui(() => app.Find<Entry>().Text = "50e");
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        await app.StartOnDesktop();
        Assert.True(await app.Ui(() => MeasureCountAlertDialogDesktop.Instance.IsOpen && !GlobalSession.Instance.IsMeasureStarted));

        // The OpenRadiation card is only offered once enabled. Its sliders are set to 12 and 230,
        // yet the test expects 10 and 250 to be stored, with a serie maximum duration of 0.
        await app.EnableOpenRadiationMeasureOnDesktop();
        await app.Menu(AppRes.AppShell_Menu_Measures);
        await app.StartOnDesktop(settings: true);
        await app.Ui(() =>
        {
            TapCard(app, AppRes.OpenRadiationMeasureBadge_Title_MeasureOpenRadiation);
            app.Find<CheckBox>().IsChecked = true;
            app.All<SfSlider>().First().Value = 12;
            app.All<SfSlider>().ElementAt(1).Value = 230;
            app.All<CheckBox>().Last().IsChecked = true;
        });
        await app.Click(AppRes.MeasureSettingsPage_Button_Save);
        var settings = await app.Ui(() => new MeasureSettings().SelectFirst());
        Assert.Equal((MeasureType.OPENRADIATION_MEASURE, true, 10, 250, 0),
            (settings.MeasureType, settings.IsOpenRadiationMeasureInTime, settings.OpenRadiationMeasureTime, settings.OpenRadiationMeasureCounts, settings.OpenRadiationMeasureSerieMaxDuration));
    });

    #endregion

    #region Rules

    /// <summary>
    /// Each band starts at its own limit: a rate 1e-6 below the first limit stays white, and the
    /// limit itself is blue with 16 %.
    /// </summary>
    [Fact]
    public void DoseRateFallsInTheRegulationAreaThatStartsAtItsLimit()
    {
        static (string, double) Area(double doseRate)
        {
            // The rate goes in as AverageDoseRate. The colour is compared as an ARGB hex string,
            // which is how the CumulativeDoseColor constants are written.
            var (color, percentage) = MeasureComputer.Instance.CalculatePercentAndColorDoseBar(new VeldeLiaMeasure { AverageDoseRate = doseRate });
            return (color.ToArgbHex(), percentage);
        }
        Assert.Equal((CumulativeDoseColor.WHITE_COLOR, 0d), Area(0));
        Assert.Equal(CumulativeDoseColor.WHITE_COLOR, Area(80 / 730d - 1e-6).Item1);
        Assert.Equal((CumulativeDoseColor.BLUE_COLOR, 16d), Area(80 / 730d)); // 80 µSv in a month
        Assert.Equal((CumulativeDoseColor.YELLOW_COLOR, 48d), Area(4000 / 730d));
        Assert.Equal((CumulativeDoseColor.ORANGE_COLOR, 64d), Area(2000)); // 2 mSv in an hour
        Assert.Equal((CumulativeDoseColor.RED_COLOR, 100d), Area(5e6));
    }

    [Fact]
    public void ValuesChangeUnitAtAThousand()
    {
        // The unit changes at a thousand: 999 stays in µSv/h, and 1000 becomes 1 mSv/h. A
        // cumulative dose of 2.5e6 µSv goes two steps up to 2.5 Sv, and 1500 cps becomes 1.5 kcps.
        Assert.Equal((N(999), "µSv/h"), 999d.SetDoseRateUnity());
        Assert.Equal((N(1), "mSv/h"), 1000d.SetDoseRateUnity());
        Assert.Equal((N(2.5), "Sv"), 2.5e6.SetCumulativeDoseUnity());
        Assert.Equal((N(1.5), "kcps"), 1500d.SetCountRateUnity());
    }

    [Fact]
    public void MeasureWithoutFramesAveragesZeroAndTimesAddUp()
    {
        // With no frames and a count of zero, where a plain mean would divide by zero, both
        // averages must be 0.
        Assert.Equal(0, MeasureComputer.Instance.CalculateCountRateAverage(new List<double>(), 0));
        Assert.Equal(0, MeasureComputer.Instance.CalculateDoseRateAverage(new List<double>(), 0));
        // 1 h 2 min 3 s = 3600 + 120 + 3 = 3723 s.
        Assert.Equal(3723, TimeConverters.TimeToSeconds(1, 2, 3));
    }

    #endregion

    #region Helpers

    /// <summary>A connected simulated Stick, the Measures tab shown.</summary>
    static async Task<SimulatedPeripheral> MeasuresTab(TestApp app)
    {
        // The Stick is connected over BLE before the tab is opened, so the page sees a sensor.
        var stick = SimulatedSensors.Stick();
        await app.ConnectBle(stick);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        return stick;
    }

    /// <summary>Measures stored in earlier sessions: two VeldeLia measures, a ground series and a flight series, each series with a sub-measure.</summary>
    static Task Store(TestApp app) => app.Ui(() =>
    {
        // Every seeded row has its own date, so the newest-first order is fixed: Vol AF12, Toit,
        // Forêt, Cave.
        new VeldeLiaMeasure(DateTime.Now.AddDays(-3)) { Title = "Cave", Comment = "sous-sol", CumulativeDose = 2, SensorName = "VallatraStick 12-34", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR }.Insert();
        new VeldeLiaMeasure(DateTime.Now.AddDays(-1)) { Title = "Toit", Comment = "", CumulativeDose = 5, SensorName = "VallatraStick 12-34", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR }.Insert();
        foreach (var (title, days) in new[] { ("Forêt", -2), ("Vol AF12", 0) })
        {
            // CumulativeDose is 1 − days: 3 for Forêt and 1 for Vol AF12. Only the series dated
            // today is a cosmic flight.
            var serial = new OpenRadiationSerialMeasure { Title = title, Comment = title, IsCosmicOnAirMeasure = days == 0, StartDate = DateTime.Now.AddDays(days), CumulativeDose = 1 - days, SensorName = "VallatraStick 12-34", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR };
            // The series is inserted first so that its Index can be read and linked to the
            // sub-measure below.
            serial.Insert();
            new OpenRadiationMeasure(serial.StartDate) { OpenRadiationSerialMeasureIndex = serial.Index, Duration = 60 }.Insert();
        }
    });

    /// <summary>Of the stored measures only "Toit" is left; the series' sub-measures are gone with them.</summary>
    static async Task OnlyToitIsStored(TestApp app)
    {
        Assert.Equal(new[] { "Toit" }, await app.Ui(() => new VeldeLiaMeasure().Select().Select(m => m.Title)
            .Concat(new OpenRadiationSerialMeasure().Select().Select(m => m.Title)).ToList()));
        // This relies on the two series seeded by Store having received indices 1 and 2.
        Assert.Empty(await app.Ui(() => Enumerable.Range(1, 2).SelectMany(serial => new OpenRadiationMeasure().SelectBySerialMeasureId(serial)).ToList()));
    }

    /// <summary>
    /// The rows are dated ten days back, so they sort after the seeded ones. They only serve to
    /// reach the 50-measure limit.
    /// </summary>
    static Task StoreMany(TestApp app, int count) => app.Ui(() =>
    {
        for (int i = 0; i < count; i++)
            new VeldeLiaMeasure(DateTime.Now.AddDays(-10)) { Title = "Ancienne " + i, Comment = "" }.Insert();
    });

    /// <summary>
    /// DisplayItems reflects the current filter and sort, so the titles are in the order shown.
    /// </summary>
    static Task<List<string>> Titles(TestApp app, Syncfusion.Maui.ListView.SfListView list) =>
        app.Ui(() => list.DataSource.DisplayItems.Cast<Measure>().Select(measure => measure.Title).ToList());

    /// <summary>A connected Stick on USB, the Measures menu entry shown.</summary>
    static async Task<UsbSensor> MeasuresMenu(TestApp app)
    {
        var stick = new UsbSensor();
        await app.ConnectUsb(stick);
        // Frames are sent until the new-measure area appears, which shows the app has taken the
        // USB sensor as connected.
        await Feed(app, stick, () => MeasuresPageViewModelDesktop.Instance.IsVisibleNewMeasureArea);
        await app.Menu(AppRes.AppShell_Menu_Measures);
        return stick;
    }

    /// <summary>Opens the measure settings, picks the measure of this card, saves them and closes.</summary>
    static async Task Choose(TestApp app, string card)
    {
        // A Shell main page means the mobile app, so settings open from StartMeasureArea. On
        // desktop, StartOnDesktop opens them instead.
        await (app.Application.MainPage is Shell ? app.Ui(() => app.Find<ImageButton>(root: app.Find<StartMeasureArea>()).SendClicked()) : app.StartOnDesktop(settings: true));
        await app.Ui(() => TapCard(app, card));
        await app.Click(AppRes.MeasureSettingsPage_Button_Save);
        await app.Click(AppRes.MeasureSettingsPage_Button_Close);
    }

    /// <summary>Taps the measure-settings card of this title.</summary>
    static void TapCard(TestApp app, string title) => app.Find<View>(view => view.GetType().GetProperty("Title")?.GetValue(view) as string == title).Tap();

    /// <summary>Sends a Stick's frames (40 cps, 1800 µSv/h), ten a second, until the condition holds.</summary>
    static async Task Feed(TestApp app, UsbSensor stick, Func<bool> until)
    {
        // The condition is checked before each frame, so no frame is sent once it already holds.
        // After 10 s without success the test fails.
        var end = DateTime.UtcNow.AddSeconds(10);
        while (!await app.Ui(until))
        {
            Assert.True(DateTime.UtcNow < end, "the app did not get there from the sensor's frames");
            // Frames go out every 100 ms, which gives the ten a second the summary states.
            stick.Write("C1,40,1800,21.5,87,0,VS001234-10001,0,0,1C");
            await Task.Delay(100);
        }
    }

    /// <summary>
    /// These are the texts of all labels on screen. The tests look for a value among them without
    /// knowing which label holds it.
    /// </summary>
    static Task<List<string>> Texts(TestApp app) => app.Ui(() => app.All<Label>().Select(label => label.Text).ToList());

    /// <summary>
    /// Expected numbers use the same two-decimal format and current culture as the displayed
    /// values, so 0.5 and 1 compare as shown.
    /// </summary>
    static string N(double value) => value.ToString("0.00");

    #endregion
}
