/*
 * Code-behind for a MAUI Button subclass; the constructor calls the generated InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.GlobalComponents.Buttons;

public partial class DarkGray100Button : Microsoft.Maui.Controls.Button
{
    public DarkGray100Button()
    {
        InitializeComponent();
    }
}
