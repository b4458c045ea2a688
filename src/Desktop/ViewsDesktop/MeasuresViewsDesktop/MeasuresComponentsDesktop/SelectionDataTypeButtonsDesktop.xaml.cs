/*
 * Partial code-behind for a XAML-defined component; its only logic is the constructor loading the
 * markup.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using VeldeLia.Desktop.ViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using Button = Microsoft.Maui.Controls.Button;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class SelectionDataTypeButtonsDesktop
{
    public SelectionDataTypeButtonsDesktop()
    {
        // InitializeComponent is generated from the XAML and must run before any named element in
        // it is accessed.
        InitializeComponent();
    }
}
