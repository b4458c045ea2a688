/*
 * Tests of the graphs page run each case against a freshly started app through TestApp.Run on
 * Android or WinUI. They feed values from simulated sensors (a BLE Stick on mobile, a USB Stick on
 * desktop) or save doses directly. They then check the Y values bound to each chart series and
 * whether the two "no data" labels are visible. NoDataShown and Points walk the view tree, so
 * every call to them is wrapped in app.Ui to run on the main thread.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using Syncfusion.Maui.Charts;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;
using VeldeLia.Mobile.Views.GraphsViews;
using VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>The graphs page, fed by the connected sensor and the OpenRadiation series.</summary>
public class GraphsTests
{
    [Fact]
    public Task MobileGraphsShowTheSensorValues() => TestApp.Run(TestApp.Android, async app =>
    {
        await app.Tab("Graphes");
        // The pair is the real-time label, then the OpenRadiation label: before any sensor, only
        // the real-time "no data" message shows.
        Assert.Equal(new[] { true, false }, await app.Ui(() => NoDataShown(app)));
        Assert.False(await app.Ui(() => app.Find<RealTimeDoseRateDataGraph>().IsVisible));

        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        // Send maps doseRate 0.15 to 150 in the Stick's dose characteristic, which the app reads
        // back as 0.15 µSv/h.
        stick.Send(countRate: 42, doseRate: 0.15);
        stick.Send(countRate: 40, doseRate: 0.12);
        await app.Tab("Graphes");
        // Index 0 takes the first series of the graph, and its points follow the order of the
        // frames sent: 0.15, then 0.12.
        Assert.Equal(new[] { 0.15, 0.12 }, await app.Ui(() => Points(app, app.Find<RealTimeDoseRateDataGraph>())[0]));
        Assert.Equal(new[] { 42.0, 40.0 }, await app.Ui(() => Points(app, app.Find<RealTimeCountRateDataGraph>())[0]));
        Assert.Equal(new[] { false, false }, await app.Ui(() => NoDataShown(app)));

        // Find returns the first SfButton on the screen in tree order, which here opens the
        // information page.
        await app.Ui(() => app.Find<Syncfusion.Maui.Buttons.SfButton>().SendClicked());
        Assert.IsType<GraphsInformationPage>(app.Screen);
    });

    [Fact]
    public Task DesktopGraphsShowTheSensorValues() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await app.Menu("Graphes");
        Assert.Equal(new[] { true, false }, await app.Ui(() => NoDataShown(app)));

        // ConnectUsbStick waits until DoseRateList is empty after its two link frames, so the
        // counts below start from zero.
        using var usb = await app.ConnectUsbStick();
        usb.SendStick(countRate: 40, doseRate: 0.12);
        // Each frame is waited for through the list count before the next is written, giving
        // exactly 0.12 then 0.13.
        await app.Until(() => GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 1);
        usb.SendStick(countRate: 41, doseRate: 0.13);
        await app.Until(() => GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 2);
        await app.Menu("Graphes");
        Assert.Equal(new[] { 0.12, 0.13 }, await app.Ui(() => Points(app, app.Find<RealTimeDoseRateDataGraphDesktop>())[0]));
        Assert.Equal(new[] { 40.0, 41.0 }, await app.Ui(() => Points(app, app.Find<RealTimeCountRateDataGraphDesktop>())[0]));
        Assert.Equal(new[] { false, false }, await app.Ui(() => NoDataShown(app)));

        await app.Ui(() => app.Find<Syncfusion.Maui.Buttons.SfButton>().SendClicked());
        Assert.IsType<GraphsInformationPageDesktop>(app.Screen);

        // In OpenRadiation measure mode the series graph shows instead of the real-time ones.
        await app.EnableOpenRadiationMeasureOnDesktop();
        await app.Menu("Graphes");
        // Once the measure mode is enabled, the flags swap: the real-time message hides and the
        // OpenRadiation one shows.
        Assert.Equal(new[] { false, true }, await app.Ui(() => NoDataShown(app)));
        Assert.False(await app.Ui(() => app.Find<RealTimeDoseRateDataGraphDesktop>().IsVisible));
    });

    [Fact]
    public Task SavedSeriesAddUpByMonthInTheIntegratedDoseGraph() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await app.Menu("Graphes");
        // With no dose saved yet, the cumulative dose graph stays hidden.
        Assert.False(await app.Ui(() => app.Find<GraphOpenRadiationCumulativeDoseDesktop>().IsVisible));
        await app.Ui(() =>
        {
            // What the OpenRadiation and Cosmic On Air summaries save when their "save the dose" box is ticked.
            var ground = new GroundIntegratedDoseOpenRadiationChartDatas();
            ground.SaveDose(new OpenRadiationSerialMeasure { StartDate = new DateTime(2025, 4, 1, 0, 30, 0), CumulativeDose = 1 });
            ground.SaveDose(new OpenRadiationSerialMeasure { StartDate = new DateTime(2025, 3, 2, 10, 0, 0), CumulativeDose = 0.5 });
            // This lands in March, not April: the two March doses add up to 0.5 + 0.25 = 0.75, and
            // the April dose stays at 1.
            ground.SaveDose(new OpenRadiationSerialMeasure { StartDate = new DateTime(2025, 3, 31, 23, 0, 0), CumulativeDose = 0.25 });
            new FlyIntegratedDoseOpenRadiationChartDatas().SaveDose(new OpenRadiationSerialMeasure { StartDate = new DateTime(2025, 3, 15), CumulativeDose = 2 });
        });
        // Selecting the menu entry again makes the page show the doses saved above.
        await app.Menu("Graphes");
        Assert.True(await app.Ui(() => app.Find<GraphOpenRadiationCumulativeDoseDesktop>().IsVisible));
        // The first series holds the ground doses by month (March 0.75, April 1.0); the second
        // holds the single flight dose of 2.
        Assert.Equal(new[] { new[] { 0.75, 1.0 }, new[] { 2.0 } }, await app.Ui(() => Points(app, app.Find<GraphOpenRadiationCumulativeDoseDesktop>())));
        // Months come back as the first day of each month, in ascending order, even though April
        // was saved first.
        Assert.Equal(new[] { new DateTime(2025, 3, 1), new DateTime(2025, 4, 1) }, await app.Ui(() => new GroundIntegratedDoseOpenRadiationChartDatas().Select().Select(month => month.Month)));
    });

    /// <summary>Whether the "no data" message of the real-time graphs, then that of the OpenRadiation graph, is shown.</summary>
    static bool[] NoDataShown(TestApp app) =>
        new[] { AppRes.GraphsPageDesktop_InformationText_NoDatasInGraphs, AppRes.GraphsPageDesktop_InformationMessage_NoDataOpenRadiationDoseRateGraph }
            .Select(text => app.Find<Label>(label => label.Text == text).IsVisible).ToArray();

    /// <summary>The Y values of each series of a graph.</summary>
    static double[][] Points(TestApp app, Element graph) =>
        app.All<CartesianSeries>(graph)
            .Select(series => ((IEnumerable<object>)series.ItemsSource).Select(point => (double)point.GetType().GetProperty(series.YBindingPath).GetValue(point)).ToArray())
            .ToArray();
}
