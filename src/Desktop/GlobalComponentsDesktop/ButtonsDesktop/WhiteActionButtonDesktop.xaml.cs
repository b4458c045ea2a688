/*
 * Button subclass styled by its XAML; the constructor just loads the compiled markup into the
 * control.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WhiteActionButtonDesktop : Button
{
    public WhiteActionButtonDesktop()
    {
        InitializeComponent();
    }
}
