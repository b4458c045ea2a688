/*
 * Code-behind for a StackLayout bar that only loads its XAML-defined layout.
 */
namespace VeldeLia.Mobile.Components.GlobalComponents;

public partial class ActionBottomBar : StackLayout
{
    public ActionBottomBar()
    {
        InitializeComponent();
    }
}
