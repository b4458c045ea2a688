/*
 * Code-behind for a MAUI Button subclass whose constructor calls the generated
 * InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.GlobalComponents.Buttons;

public partial class VallatraBlueBorderButton : Microsoft.Maui.Controls.Button
{
    public VallatraBlueBorderButton()
    {
        InitializeComponent();
    }
}
