using Syncfusion.Maui.Charts;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;
using VeldeLia.Mobile.Views.GraphsViews;
using VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>J22: the graphs page, fed by the connected sensor and the OpenRadiation series.</summary>
public class GraphsTests
{
    [Fact]
    public Task MobileGraphsShowTheSensorValues() => TestApp.Run(TestApp.Android, async app =>
    {
        await app.Tab("Graphes");
        Assert.Equal(new[] { true, false }, await app.Ui(() => NoDataShown(app)));
        Assert.False(await app.Ui(() => app.Find<RealTimeDoseRateDataGraph>().IsVisible));

        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        stick.Send(countRate: 42, doseRate: 0.15);
        stick.Send(countRate: 40, doseRate: 0.12);
        await app.Tab("Graphes");
        Assert.Equal(new[] { 0.15, 0.12 }, await app.Ui(() => Points(app.Find<RealTimeDoseRateDataGraph>())));
        Assert.Equal(new[] { 42.0, 40.0 }, await app.Ui(() => Points(app.Find<RealTimeCountRateDataGraph>())));
        Assert.Equal(new[] { false, false }, await app.Ui(() => NoDataShown(app)));

        await app.Ui(() => app.Find<Syncfusion.Maui.Buttons.SfButton>().SendClicked());
        Assert.IsType<GraphsInformationPage>(app.Screen);
    });

    [Fact]
    public Task DesktopGraphsShowTheSensorValues() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await app.Menu("Graphes");
        Assert.Equal(new[] { true, false }, await app.Ui(() => NoDataShown(app)));

        SimulatedSensors.UsbFrame($"C1,42,0.15,21.5,87,0,RS1234-10001,0,0,1C");
        // Shown as connected a second later, which starts new graphs.
        await app.Until(() => GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 0);
        SimulatedSensors.UsbFrame($"C1,40,0.12,21.5,87,0,RS1234-10001,0,0,1C");
        SimulatedSensors.UsbFrame($"C1,41,0.13,21.5,87,0,RS1234-10001,0,0,1C");
        await app.Menu("Graphes");
        Assert.Equal(new[] { 0.12, 0.13 }, await app.Ui(() => Points(app.Find<RealTimeDoseRateDataGraphDesktop>())));
        Assert.Equal(new[] { 40.0, 41.0 }, await app.Ui(() => Points(app.Find<RealTimeCountRateDataGraphDesktop>())));
        Assert.Equal(new[] { false, false }, await app.Ui(() => NoDataShown(app)));

        await app.Ui(() => app.Find<Syncfusion.Maui.Buttons.SfButton>().SendClicked());
        Assert.IsType<GraphsInformationPageDesktop>(app.Screen);
    });

    [Fact]
    public Task OpenRadiationMeasureShowsItsSeriesGraphInsteadOfTheRealTimeOnes() => TestApp.Run(TestApp.WinUI, async app =>
    {
        SimulatedSensors.UsbFrame($"C1,42,0.15,21.5,87,0,RS1234-10001,0,0,1C");
        await app.Until(() => GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 0);
        SimulatedSensors.UsbFrame($"C1,40,0.12,21.5,87,0,RS1234-10001,0,0,1C");

        await app.Menu("Paramètres");
        await app.Ui(() => app.TapRow(AppRes.ParametersPageDesktop_Button_OpenRadiationAccount));
        await app.Ui(() => app.Find<CheckBox>().IsChecked = true);
        await app.Menu("Graphes");
        Assert.Equal(new[] { false, true }, await app.Ui(() => NoDataShown(app)));
        Assert.False(await app.Ui(() => app.Find<RealTimeDoseRateDataGraphDesktop>().IsVisible));
    });

    /// <summary>Whether the "no data" message of the real-time graphs, then that of the OpenRadiation graph, is shown.</summary>
    static bool[] NoDataShown(TestApp app) =>
        new[] { AppRes.GraphsPageDesktop_InformationText_NoDatasInGraphs, AppRes.GraphsPageDesktop_InformationMessage_NoDataOpenRadiationDoseRateGraph }
            .Select(text => app.Find<Label>(label => label.Text == text).IsVisible).ToArray();

    /// <summary>The Y values of the first series of a graph.</summary>
    static List<double> Points(Element graph)
    {
        var series = (CartesianSeries)Descendants(graph).OfType<CartesianSeries>().First();
        return ((IEnumerable<object>)series.ItemsSource).Select(point => (double)point.GetType().GetProperty(series.YBindingPath).GetValue(point)).ToList();
    }

    static IEnumerable<Element> Descendants(Element element) => element.LogicalChildren.SelectMany(Descendants).Prepend(element);
}
