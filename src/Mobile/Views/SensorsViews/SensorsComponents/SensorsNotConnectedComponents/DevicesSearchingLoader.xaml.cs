/*
 * A Syncfusion busy-indicator subclass whose constructor applies the properties and content
 * declared in its paired XAML markup.
 */
using Syncfusion.Maui.Core;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents;

public partial class DevicesSearchingLoader : SfBusyIndicator
{
    public DevicesSearchingLoader()
    {
        InitializeComponent();
    }
}
