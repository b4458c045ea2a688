/*
 * Code-behind for a Syncfusion SfListView subclass; the constructor applies its paired XAML markup
 * through InitializeComponent.
 */
using Syncfusion.Maui.ListView;

namespace VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop.SensorsNotConnectedComponentsDesktop
{
    public partial class ListOfSensorsDesktop : SfListView
    {
        public ListOfSensorsDesktop()
        {
            InitializeComponent();
        }
    }
}
