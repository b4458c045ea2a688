using CommunityToolkit.Maui.Alerts;
using Plugin.BLE;
using Syncfusion.Maui.Buttons;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.MeasuresViews;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureDetailComponents;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;
using VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;
using VeldeLia.Mobile.Views.SettingsViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Tests.Helpers;
using VeldeLia.Utils.Units;
using ZXing.Net.Maui.Controls;

namespace VeldeLia.Tests;

/// <summary>J6-J8, J10, J11, J14: taking, saving, finding and deleting measures, their settings; the rules they rest on.</summary>
public class MeasuresTests
{
    #region Mobile

    [Fact]
    public Task FiniteMeasureEndsAtItsTimeOnTheSummary() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await TakeMeasure(app, stick, frames: 3);

        var texts = await Texts(app);
        Assert.Contains("00h:00m:02s", texts);
        Assert.Contains(N(40), texts);
        Assert.Contains(N(1.8), texts);
        Assert.Contains("mSv/h", texts);
        Assert.Contains(N(1), texts); // 1800 µSv/h during the 2 s of the default finite measure
        Assert.Contains(AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea, texts);
    });

    [Fact]
    public Task SummaryRefusesAnEmptyTitleThenSavesOrCancels() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await TakeMeasure(app, stick, frames: 3);
        await Click(app, AppRes.MeasureSummaryPage_Button_Save);
        Assert.Contains(Snackbar.Shown, snackbar => snackbar.Text == AppRes.VeldeLiaSummaryPage_Snackbar_MeasureNoTitle);
        Assert.IsType<VeldeLiaMeasureSummaryPage>(app.Screen);

        await app.Ui(() =>
        {
            app.Find<Entry>().Text = "Cave";
            app.Find<Editor>().Text = "sous-sol";
        });
        await Click(app, AppRes.MeasureSummaryPage_Button_Save);
        await app.Until(() => app.Screen is MeasurePage);
        await TakeMeasure(app, stick, frames: 3);
        await Click(app, AppRes.MeasureSummaryPage_Button_Cancel);
        await app.Until(() => app.Screen is MeasurePage);

        var row = Assert.Single(await app.Ui(() => new VeldeLiaMeasure().Select()));
        Assert.Equal(("Cave", "sous-sol", 1800d), (row.Title, row.Comment, row.AverageDoseRate));
    });

    [Fact]
    public Task ScannedCodeGoesIntoTheMeasure() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await TakeMeasure(app, stick, frames: 3);
        await Click(app, AppRes.MeasureSummaryPage_Button_QrCode);
        await app.Ui(() => app.Find<CameraBarcodeReaderView>().SendBarcodesDetected("LOT-42"));
        await app.Until(() => app.Screen is VeldeLiaMeasureSummaryPage);
        Assert.Contains("LOT-42", await Texts(app));

        await app.Ui(() => app.Find<Entry>().Text = "Lot");
        await Click(app, AppRes.MeasureSummaryPage_Button_Save);
        await app.Until(() => app.Screen is MeasurePage);
        Assert.Equal("LOT-42", Assert.Single(await app.Ui(() => new VeldeLiaMeasure().Select())).ScanInfo);
    });


    [Fact]
    public Task ListShowsNewestFirstFiltersSortsAndOpensTheRightDetail() => TestApp.Run(TestApp.Android, async app =>
    {
        await Store(app);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        var list = await app.Ui(() => app.Find<MeasureList>());
        Assert.Equal(new[] { "Vol AF12", "Toit", "Forêt", "Cave" }, await Titles(app, list));
        await Click(app, AppRes.MeasurePage_Button_SortList);
        Assert.Equal(new[] { "Toit", "Forêt", "Cave", "Vol AF12" }, await Titles(app, list));

        await app.Ui(() => app.Find<Entry>().Text = "SOUS");
        Assert.Equal(new[] { "Cave" }, await Titles(app, list));
        foreach (var (search, page) in new[] { ("Cave", typeof(VeldeLiaMeasureDetailPage)), ("Forêt", typeof(OpenRadiationDetailPage)), ("Vol", typeof(CosmicOnAirMeasureDetailPage)) })
        {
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
        await Click(app, AppRes.MeasurePage_Button_Select);
        foreach (var title in new[] { "Cave", "Forêt" })
            await app.Ui(() => list.SendItemTapped(list.DataSource.DisplayItems.Cast<Measure>().Single(measure => measure.Title == title)));
        await Click(app, AppRes.MeasurePage_Button_Delete);
        Assert.Equal(new[] { "Vol AF12", "Toit" }, await Titles(app, list));

        await app.Ui(() => list.SendItemTapped(list.DataSource.DisplayItems.First()));
        await Click(app, AppRes.OpenRadiationMeasureDetailPage_Button_Delete);
        await app.Ui(() => app.Find<Button>(button => button.Text == AppRes.MeasureDetailPage_DialogButton_Delete, DeleteDialogue.Instance).SendClicked());
        await app.Until(() => app.Screen is MeasurePage);
        Assert.Equal(new[] { "Toit" }, await Titles(app, list));
        Assert.Equal(new[] { "Toit" }, await app.Ui(() => new VeldeLiaMeasure().Select().Select(m => m.Title)
            .Concat(new OpenRadiationSerialMeasure().Select().Select(m => m.Title)).ToList()));
        Assert.Empty(await app.Ui(() => Enumerable.Range(1, 2).SelectMany(serial => new OpenRadiationMeasure().SelectBySerialMeasureId(serial)).ToList()));
    });

    [Fact]
    public Task SavedSettingsAreUsedByTheNextMeasure() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = await MeasuresTab(app);
        await app.Ui(() => app.Find<ImageButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        Assert.IsType<MeasureSettingsPage>(app.Screen);
        await app.Ui(() => app.All<Entry>().Last().Text = "3");
        await Click(app, AppRes.MeasureSettingsPage_Button_Save);
        await Click(app, AppRes.MeasureSettingsPage_Button_Close);
        await TakeMeasure(app, stick, frames: 4);
        Assert.Contains("00h:00m:03s", await Texts(app));
    });

    #endregion

    #region Helpers

    /// <summary>A connected simulated Stick, the Measures tab shown.</summary>
    static async Task<SimulatedPeripheral> MeasuresTab(TestApp app)
    {
        var stick = SimulatedSensors.Stick();
        await app.ConnectBle(stick);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        return stick;
    }

    /// <summary>Starts a measure and sends one-second frames of 40 cps and 1800 µSv/h until the summary shows.</summary>
    static async Task TakeMeasure(TestApp app, SimulatedPeripheral stick, int frames)
    {
        await app.Ui(() => app.Find<SfButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        for (int i = 0; i < frames; i++)
            stick.Send(countRate: 40, doseRate: 1800);
        await app.Until(() => app.Screen is VeldeLiaMeasureSummaryPage);
    }

    /// <summary>Measures stored in earlier sessions: two VeldeLia measures, a ground series and a flight series, each series with a sub-measure.</summary>
    static Task Store(TestApp app) => app.Ui(() =>
    {
        new VeldeLiaMeasure(DateTime.Now.AddDays(-3)) { Title = "Cave", Comment = "sous-sol", CumulativeDose = 2, SensorName = "VallatraStick 12-34", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR }.Insert();
        new VeldeLiaMeasure(DateTime.Now.AddDays(-1)) { Title = "Toit", Comment = "", CumulativeDose = 5, SensorName = "VallatraStick 12-34", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR }.Insert();
        foreach (var (title, days) in new[] { ("Forêt", -2), ("Vol AF12", 0) })
        {
            var serial = new OpenRadiationSerialMeasure { Title = title, Comment = title, IsCosmicOnAirMeasure = days == 0, StartDate = DateTime.Now.AddDays(days), CumulativeDose = 1 - days, SensorName = "VallatraStick 12-34", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR };
            serial.Insert();
            new OpenRadiationMeasure(serial.StartDate) { OpenRadiationSerialMeasureIndex = serial.Index, Duration = 60 }.Insert();
        }
    });

    static Task<List<string>> Titles(TestApp app, Syncfusion.Maui.ListView.SfListView list) =>
        app.Ui(() => list.DataSource.DisplayItems.Cast<Measure>().Select(measure => measure.Title).ToList());

    static Task Click(TestApp app, string text) => app.Ui(() => app.Find<Button>(button => button.Text == text && button.IsVisible).SendClicked());

    static Task<List<string>> Texts(TestApp app) => app.Ui(() => app.All<Label>().Select(label => label.Text).ToList());

    static string N(double value) => value.ToString("0.00");

    #endregion
}
