/*
 * Button subclass whose code-behind only loads its XAML through InitializeComponent.
 */
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.Components.MeasureSettingsDesktopComponents;

public partial class ResetActionButtonDesktop : Button
    {
        public ResetActionButtonDesktop()
        {
            InitializeComponent();
        }
    }
