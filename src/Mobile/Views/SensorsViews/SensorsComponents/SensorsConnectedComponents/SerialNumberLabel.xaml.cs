/*
 * Code-behind for a Label subclass whose constructor only applies its XAML-defined setup through
 * InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectedComponents
{
    public partial class SerialNumberLabel : Label
    {
        public SerialNumberLabel()
        {
            InitializeComponent();
        }
    }
}
