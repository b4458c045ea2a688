/*
 * Drives the reset page on the Android and WinUI test hosts and checks what the stored tables and
 * view models hold afterwards. Each test first puts data in place to be cleared: a connected stick
 * that has sent a reading, and on the desktop a server login and the OpenRadiation measure option.
 * It then opens the reset entry of the parameters page and either ticks checkboxes and presses
 * Reset, or goes through the reset-all dialog. ValidationShown waits for the confirmation label
 * before any assertion, so the tables are read only once the reset has finished.
 */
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
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>The selected settings or all of them reset, from the parameters page (the background noise is in SensorsTests, with the GM it acts on).</summary>
public class ParametersTests
{
    [Fact]
    public Task MobileResetOfTheSelectedSettings() => TestApp.Run(TestApp.Android, async app =>
    {
        // One reading after connecting leaves graph points and a remembered sensor for the reset
        // to clear.
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        stick.Send(countRate: 42, doseRate: 0.15);
        await app.OpenParameter(AppRes.ParametersPage_ResetTitle);
        Assert.IsType<ResetParametersPage>(app.Screen);

        await app.Ui(() =>
        {
            // Only the graphs and the last connected sensor are ticked, so only those two resets
            // are checked below.
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetGraphs);
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetLastSensorConnected);
            app.Press(AppRes.ResetParametersPage_Button_Reset);
        });
        await ValidationShown(app);
        await app.Ui(() =>
        {
            // Both chart tables must be empty, and the graphs view model must switch to its
            // no-data message.
            Assert.Empty(new DoseRateChartDatas().Select());
            Assert.Empty(new CountRateChartDatas().Select());
            Assert.True(GraphsPageViewModel.Instance.IsVisibleNoDataGraphMessage);
            // After the sensor reset one row is still there with an empty serial number, so the
            // test reads Select()[0] rather than expecting no row.
            Assert.Equal("", new LastConnectedSensor().Select()[0].SerialNumber);
            // Every checkbox on the page is unticked again once the reset is done.
            Assert.All(app.All<CheckBox>(), box => Assert.False(box.IsChecked));
        });
    });

    [Fact]
    public Task DesktopResetOfTheSelectedSettings() => TestApp.Run(TestApp.WinUI, async app =>
    {
        // LogInAs opens a session on the simulated servers; the web settings reset is expected to
        // end it, which is checked through servers.State.Sessions at the end.
        await using var servers = await app.LogInAs();
        using var usb = await app.ConnectUsbStick();
        usb.SendStick(countRate: 40, doseRate: 0.12);
        // Waiting for the first dose-rate point means the graph really holds data before it is
        // reset.
        await app.Until(() => GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 1);
        await app.EnableOpenRadiationMeasureOnDesktop();
        await app.OpenParameter(AppRes.ParametersPage_ResetTitle);
        Assert.IsType<ResetParametersPageDesktop>(app.Screen);

        await app.Ui(() =>
        {
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetGraphs);
            // The last connected sensor is not ticked here, so its serial number "12-34" must
            // survive.
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetMeasureSettings);
            app.Check(AppRes.ResetParametersPage_SettingsTitle_ResetVallatraWebSettings);
            app.Press(AppRes.ResetParametersPage_Button_Reset);
        });
        await ValidationShown(app);
        await app.Ui(() =>
        {
            Assert.Empty(new DoseRateChartDatas().Select());
            Assert.Empty(GraphsPageViewModelDesktop.Instance.CountRateList);
            // The measure type is back to a finite measure, and the OpenRadiation option enabled
            // above is off again.
            Assert.Equal(MeasureType.FINITE_MEASURE, new MeasureSettings().SelectFirst().MeasureType);
            Assert.False(new OpenRadiationAccount().SelectFirst().IsOpenRadiationMeasurementEnable);
            Assert.Equal("12-34", new LastConnectedSensor().Select()[0].SerialNumber);
            // The Vallatra web cookie is emptied by that reset.
            Assert.Equal("", AppSettings.Select()[0].VallatraWebCookie);
        });
        // This reads the simulated server state, so it runs outside app.Ui.
        Assert.Empty(servers.State.Sessions);
    });

    [Fact]
    public Task MobileResetAllFromItsDialog() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        stick.Send(countRate: 42, doseRate: 0.15);
        await app.OpenParameter(AppRes.ParametersPage_ResetTitle);

        // Reset all only opens a confirmation dialog; nothing is cleared until the dialog's own
        // Reset button is pressed, and that press must close it.
        await app.Click(AppRes.ResetParametersPage_Button_ResetAll);
        Assert.True(ResetDialog.Instance.IsOpen);
        await app.Click(AppRes.ResetDialog_Button_Reset, ResetDialog.Instance);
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
        // With no sensor connected, only the measure settings are set up, and only they are
        // checked after the reset.
        await app.EnableOpenRadiationMeasureOnDesktop();
        await app.OpenParameter(AppRes.ParametersPage_ResetTitle);

        await app.Click(AppRes.ResetParametersPage_Button_ResetAll);
        Assert.True(ResetDialogDesktop.Instance.IsOpen);
        await app.Click(AppRes.ResetDialog_Button_Reset, ResetDialogDesktop.Instance);
        Assert.False(ResetDialogDesktop.Instance.IsOpen);
        await ValidationShown(app);
        Assert.Equal(MeasureType.FINITE_MEASURE, await app.Ui(() => new MeasureSettings().SelectFirst().MeasureType));
    });

    /// <summary>
    /// Waits until the label with the data-reset text is visible; it is the sign that the reset has
    /// completed.
    /// </summary>
    static Task ValidationShown(TestApp app) =>
        app.Until(() => app.Find<Label>(label => label.Text == AppRes.ResetParametersPage_ValidationText_DatasReset).IsVisible);
}
