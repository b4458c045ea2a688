using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.Views.ParametersViews;
using VeldeLia.Mobile.Views.ParametersViews.ParametersComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>J20 background noise and J21 reset, from the parameters pages.</summary>
public class ParametersTests
{
    [Fact]
    public Task MobileBackgroundNoiseIsSavedAndSubtractedFromTheGmDose() => TestApp.Run(TestApp.Android, async app =>
    {
        await app.Tab("Paramètres");
        await app.Ui(() => app.TapRow(AppRes.ParametersPage_ButtonTitle_BackgroundNoise));
        Assert.IsType<BackgroundNoiseParameterPage>(app.Screen);
        await app.Ui(() => app.Find<Entry>().Text = "0.15");
        await app.Ui(() => app.ClickButton(AppRes.BackgroundNoiseParameterPage_Button_Save));
        Assert.Equal(0.15, await app.Ui(() => AppSettings.Select()[0].BackgroundNoise));
        Assert.Contains("0.15 µSv/h", await app.Ui(() => app.All<Label>().Select(label => label.Text)));

        var gm = SimulatedSensors.Gm("12-34");
        await app.ConnectBle(gm);
        await app.Ui(() => gm.SendGm(10));
        Assert.Equal(0.54068 * 10 - 0.15, VallatraGmModel.Instance.DoseRate, 6);
    });

    [Fact]
    public Task DesktopBackgroundNoiseIsSavedAndSubtractedFromTheGmDose() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await app.Menu("Paramètres");
        await app.Ui(() => app.TapRow(AppRes.ParametersPage_ButtonTitle_BackgroundNoise));
        Assert.IsType<BackgroundNoiseParameterPageDesktop>(app.Screen);
        await app.Ui(() => app.Find<Entry>().Text = "0.2");
        await app.Ui(() => app.ClickButton(AppRes.BackgroundNoiseParameterPage_Button_Save));
        Assert.Equal(0.2, await app.Ui(() => AppSettings.Select()[0].BackgroundNoise));

        // A GM on USB: 40 counts in 1000 ms, 40 cps, past the 30 cps of the low-rate formula (its first frame only starts the link).
        using var usb = new UsbSensor();
        await app.ConnectUsb(usb);
        usb.Write("C1,GM1234-0,0,40,215,87,1000,0,1C", "C1,GM1234-0,0,40,215,87,1000,0,1C");
        await app.Until(() => VallatraGmModel.Instance?.DoseRate > 0);
        Assert.Equal(-0.2 + 0.5452 * 40 + 0.00015 * 40 * 40 - 0.2, VallatraGmModel.Instance.DoseRate, 6);
    });

    [Fact]
    public Task MobileBackgroundNoiseAboveItsLimitIsSavedAsTheLimit() => TestApp.Run(TestApp.Android, async app =>
    {
        await app.Tab("Paramètres");
        await app.Ui(() => app.TapRow(AppRes.ParametersPage_ButtonTitle_BackgroundNoise));
        await app.Ui(() => app.Find<Entry>().Text = "1.5");
        await app.Ui(() => app.ClickButton(AppRes.BackgroundNoiseParameterPage_Button_Save));
        Assert.Equal(0.99, await app.Ui(() => AppSettings.Select()[0].BackgroundNoise));
    });

    [Fact]
    public Task MobileResetOfTheSelectedSettings() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        stick.Send(countRate: 42, doseRate: 0.15);
        await OpenResetPage(app);
        Assert.IsType<ResetParametersPage>(app.Screen);

        await app.Ui(() =>
        {
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetGraphs);
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetLastSensorConnected);
            app.ClickButton(AppRes.ResetParametersPage_Button_Reset);
        });
        await ValidationShown(app);
        await app.Ui(() =>
        {
            Assert.Empty(new DoseRateChartDatas().Select());
            Assert.Empty(new CountRateChartDatas().Select());
            Assert.True(GraphsPageViewModel.Instance.IsVisibleNoDataGraphMessage);
            Assert.Equal("", new LastConnectedSensor().Select()[0].SerialNumber);
            Assert.All(app.All<CheckBox>(), box => Assert.False(box.IsChecked));
        });
    });

    [Fact]
    public Task DesktopResetOfTheSelectedSettings() => TestApp.Run(TestApp.WinUI, async app =>
    {
        using var usb = await app.ConnectUsbStick();
        usb.SendStick(countRate: 40, doseRate: 0.12);
        await app.Until(() => GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 1);
        await app.EnableOpenRadiationMeasureOnDesktop();
        await OpenResetPage(app);
        Assert.IsType<ResetParametersPageDesktop>(app.Screen);

        await app.Ui(() =>
        {
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetGraphs);
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetMeasureSettings);
            app.ClickButton(AppRes.ResetParametersPage_Button_Reset);
        });
        await ValidationShown(app);
        await app.Ui(() =>
        {
            Assert.Empty(new DoseRateChartDatas().Select());
            Assert.Empty(GraphsPageViewModelDesktop.Instance.CountRateList);
            Assert.Equal(MeasureType.FINITE_MEASURE, new MeasureSettings().SelectFirst().MeasureType);
            Assert.False(new OpenRadiationAccount().SelectFirst().IsOpenRadiationMeasurementEnable);
            Assert.Equal("12-34", new LastConnectedSensor().Select()[0].SerialNumber);
        });
    });

    [Fact]
    public Task MobileResetAllFromItsDialog() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        stick.Send(countRate: 42, doseRate: 0.15);
        await OpenResetPage(app);

        await app.Ui(() => app.ClickButton(AppRes.ResetParametersPage_Button_ResetAll));
        Assert.True(ResetDialog.Instance.IsOpen);
        await app.Ui(() => app.ClickButton(AppRes.ResetDialog_Button_Reset, ResetDialog.Instance));
        Assert.False(ResetDialog.Instance.IsOpen);
        await ValidationShown(app);
        await app.Ui(() =>
        {
            Assert.Empty(new DoseRateChartDatas().Select());
            Assert.Equal("", new LastConnectedSensor().Select()[0].SerialNumber);
        });
    });

    [Fact]
    public Task DesktopResetAllFromItsDialog() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await app.EnableOpenRadiationMeasureOnDesktop();
        await OpenResetPage(app);

        await app.Ui(() => app.ClickButton(AppRes.ResetParametersPage_Button_ResetAll));
        Assert.True(ResetDialogDesktop.Instance.IsOpen);
        await app.Ui(() => app.ClickButton(AppRes.ResetDialog_Button_Reset, ResetDialogDesktop.Instance));
        Assert.False(ResetDialogDesktop.Instance.IsOpen);
        await ValidationShown(app);
        Assert.Equal(MeasureType.FINITE_MEASURE, await app.Ui(() => new MeasureSettings().SelectFirst().MeasureType));
    });

    static async Task OpenResetPage(TestApp app)
    {
        await (app.Application.MainPage is Shell ? app.Tab("Paramètres") : app.Menu("Paramètres"));
        await app.Ui(() => app.TapRow(AppRes.ParametersPage_ResetTitle));
    }

    static Task ValidationShown(TestApp app) =>
        app.Until(() => app.Find<Label>(label => label.Text == AppRes.ResetParametersPage_ValidationText_DatasReset).IsVisible);
}
