/*
 * Code-behind for a XAML-defined button; the constructor only loads its markup.
 */
namespace VeldeLia.Desktop.Components.GlobalComponents.Buttons;

public partial class VallatraBlueBorderButtonDesktop : Button
{
    public VallatraBlueBorderButtonDesktop()
    {
        InitializeComponent();
    }
}
