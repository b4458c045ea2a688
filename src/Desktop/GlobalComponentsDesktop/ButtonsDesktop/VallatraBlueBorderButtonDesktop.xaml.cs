/*
 * Button subclass whose look is defined in XAML; the constructor only loads that compiled markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VallatraBlueBorderButtonDesktop : Button
{
    public VallatraBlueBorderButtonDesktop()
    {
        InitializeComponent();
    }
}
