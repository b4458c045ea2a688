using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>J2-J5: finding, connecting and disconnecting sensors.</summary>
public class SensorsTests
{
    [Fact]
    public Task ConnectedStickShowsItsLiveValues() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);

        stick.Send(countRate: 42, doseRate: 0.15, temperature: 21.5, battery: 87);
        await app.Until(() => VallatraStickModel.Instance.DoseRate == 0.15);
        Assert.Equal("12-34", VallatraStickModel.Instance.SerialNumber);
        Assert.True(SensorsPageViewModel.Instance.IsVisibleConnectedBlock);
    });
}
