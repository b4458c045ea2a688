using Plugin.BLE;
using Syncfusion.Maui.Buttons;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;

namespace VeldeLia.Tests.Helpers;

/// <summary>The user's steps to take a VeldeLia measure (mobile) or to start one (desktop) from the measures page.</summary>
public static class MeasureSteps
{
    /// <summary>Mobile: starts a measure, sends one-second frames of 40 cps and 1800 µSv/h (and stops it) until the summary shows.</summary>
    public static async Task TakeMeasure(this TestApp app, SimulatedPeripheral stick, int frames, bool stop = false)
    {
        // The start button is the only SfButton looked up inside StartMeasureArea.
        await app.Ui(() => app.Find<SfButton>(root: app.Find<StartMeasureArea>()).SendClicked());
        for (int i = 0; i < frames; i++)
            stick.Send(countRate: 40, doseRate: 1800);
        // Without stop, the summary is expected to show from the frames alone.
        if (stop)
            await app.Ui(() => app.Find<SfButton>(root: app.Find<VeldeLiaMesureRunningArea>()).SendClicked());
        await app.Until(() => app.Screen is VeldeLiaMeasureSummaryPage);
    }

    /// <summary>Desktop: the settings (first) or start (last) button of the new-measure area.</summary>
    public static Task StartOnDesktop(this TestApp app, bool settings = false) => app.Ui(() =>
    {
        var buttons = app.All<ImageButton>(app.Find<StartMeasureComponentDesktop>());
        (settings ? buttons.First() : buttons.Last()).SendClicked();
    });
}
