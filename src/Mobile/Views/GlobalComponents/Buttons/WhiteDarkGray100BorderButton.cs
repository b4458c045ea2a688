/*
 * Code-behind for a MAUI Button subclass whose constructor calls the generated
 * InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.GlobalComponents.Buttons;

public partial class WhiteDarkGray100BorderButton : Microsoft.Maui.Controls.Button
{
    public WhiteDarkGray100BorderButton()
    {
        InitializeComponent();
    }
}
