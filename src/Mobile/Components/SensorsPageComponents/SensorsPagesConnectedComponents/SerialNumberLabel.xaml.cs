/*
 * Label whose settings come from its paired XAML, loaded in the constructor.
 */
namespace VeldeLia.Mobile.Components.SensorsPageComponents.SensorsPagesConnectedComponents;

public partial class SerialNumberLabel : Label
{
	public SerialNumberLabel()
	{
		InitializeComponent();
	}
}
