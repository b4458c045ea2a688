namespace VeldeLia.Desktop.GlobalComponentsDesktop;

/// <summary>
/// Bar at the bottom of the desktop pages holding their action buttons.
/// </summary>
public partial class ActionBottomBarDesktop : StackLayout
{
    public ActionBottomBarDesktop()
    {
        InitializeComponent();
    }
}
