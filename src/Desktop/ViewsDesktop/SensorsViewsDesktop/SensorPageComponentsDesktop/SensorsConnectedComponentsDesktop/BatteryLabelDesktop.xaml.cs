/*
 * Code-behind for a Label whose appearance comes from its paired XAML markup.
 */
namespace VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop.SensorsConnectedComponentsDesktop;

public partial class BatteryLabelDesktop : Label
{
    public BatteryLabelDesktop()
    {
        InitializeComponent();
    }
}
