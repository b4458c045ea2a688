/*
 * Code-behind for a Syncfusion SfBusyIndicator subclass configured by its paired XAML markup.
 */
using Syncfusion.Maui.Core;

namespace VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop.SensorsNotConnectedComponentsDesktop
{
    public partial class SearchLoaderDesktop : SfBusyIndicator
    {
        public SearchLoaderDesktop()
        {
            // Without this call, the base indicator's defaults stay in place.
            InitializeComponent();
        }
    }
}
