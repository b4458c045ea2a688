/*
 * Each test drives the app through the TestApp helper, either on one platform's UI or, for the
 * single-instance check, as a separate host process. On Android it checks the shell's visible
 * tabs, the default rows written at first start and switching to two tabs. On WinUI it checks the
 * menu labels and that each menu entry loads its page and is the only one marked selected.
 */
using System.Diagnostics;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.Pages;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop;
using VeldeLia.Mobile.Pages;
using VeldeLia.Mobile.Views;
using VeldeLia.Mobile.Views.GraphsViews;
using VeldeLia.Mobile.Views.SensorsViews;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>The app starts on each UI, shows its tabs or menu (the map among them) and creates its database; a second instance quits.</summary>
public class StartTests
{
    [Fact]
    public Task MobileShowsTheShellWithItsTabs() => TestApp.Run(TestApp.Android, async app =>
    {
        // Android gets the tabbed shell as its main page, and the sensors page is the first screen
        // shown.
        Assert.IsType<AppShell>(app.Application.MainPage);
        // Hidden tabs are filtered out, so the list holds only what the user can actually tap, in
        // shell order.
        var tabs = await app.Ui(() => app.Shell.CurrentItem.Items.Where(tab => tab.IsVisible).Select(tab => tab.Title).ToList());
        Assert.Equal(new[] { "Capteurs", "Mesures", "Carte", "Graphes", "Paramètres" }, tabs);
        Assert.IsType<SensorsPage>(app.Screen);
        await app.Ui(() =>
        {
            // A first start seeds exactly one row in each of these tables; a second row would mean
            // the seeding ran twice.
            Assert.Single(AppSettings.Select());
            Assert.Equal(MeasureType.FINITE_MEASURE, new MeasureSettings().SelectFirst().MeasureType);
            Assert.Single(new LastConnectedSensor().Select());
            Assert.Single(new OpenRadiationAccount().Select());
        });

        // Tabs are reached by their displayed title, so renaming a resource string changes what
        // these calls look for.
        await app.Tab("Carte");
        Assert.IsType<MapPage>(app.Screen);
        await app.Tab("Graphes");
        Assert.IsType<GraphsPage>(app.Screen);
    });

    [Fact]
    public Task DesktopShowsTheMenuAndSwitchesTheContent() => TestApp.Run(TestApp.WinUI, async app =>
    {
        Assert.IsType<MainPageDesktop>(app.Application.MainPage);
        Assert.IsType<SensorsPageDesktop>(app.Screen);
        // MenuDesktop controls are collected from the whole main page, in visual order.
        Assert.Equal(new[] { "Capteurs", "Mesures", "Carte", "Graphes", "Paramètres" }, await app.Ui(() => app.All<MenuDesktop>(app.Application.MainPage).Select(menu => menu.TextButton).ToList()));

        // The loop starts away from the sensors page and ends back on it, so every entry is both
        // entered and left at least once.
        foreach (var (entry, page) in new[] { ("Graphes", typeof(GraphsPageDesktop)), ("Carte", typeof(MapPageDesktop)), ("Mesures", typeof(MeasuresPageDesktop)),
            ("Paramètres", typeof(ParametersPageDesktop)), ("Capteurs", typeof(SensorsPageDesktop)) })
        {
            await app.Menu(entry);
            Assert.IsType(page, app.Screen);
            // A menu entry counts as selected when its icon source ends with "_selected.png", and
            // exactly the clicked entry must match.
            Assert.Equal(new[] { entry }, await app.Ui(() => app.All<MenuDesktop>(app.Application.MainPage)
                .Where(menu => app.Find<Image>(root: menu).Source.ToString().EndsWith("_selected.png")).Select(menu => menu.TextButton).ToList()));
        }
    });

    [Fact]
    public void ASecondInstanceQuits()
    {
        // The host assembly is expected to sit next to the test binaries.
        var host = Path.Combine(AppContext.BaseDirectory, "VeldeLia.Host.dll");
        // Holding a mutex under the host's name makes the started process see an instance already
        // running.
        using var firstInstance = new Mutex(true, "VeldeLia.Host");
        var start = new ProcessStartInfo("dotnet", $"\"{host}\" --platform Android") { RedirectStandardOutput = true };
        // A fresh temporary folder stands in for the app data directory, so the second process
        // writes nothing into another run's data.
        var appData = Directory.CreateTempSubdirectory("veldelia-host-").FullName;
        start.Environment["MAUI_APPDATA"] = appData;
        using var second = Process.Start(start);
        var output = second.StandardOutput.ReadToEnd();
        // WaitForExit takes milliseconds here, so the process has 30 s to quit before the test
        // fails.
        Assert.True(second.WaitForExit(30000));
        Directory.Delete(appData, true);
        Assert.Equal(0, second.ExitCode);
        // A clean exit code alone is not enough: the output must also lack the line the host
        // prints when it shows a window.
        Assert.DoesNotContain("window showing", output);
    }
}
