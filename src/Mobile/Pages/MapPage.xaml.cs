/*
 * Page code-behind whose constructor only loads the paired XAML markup.
 */
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Pages;

public partial class MapPage : GradientContentPage
{
    public MapPage()
    {
        // XAML-named elements stay unset until this runs.
        InitializeComponent();
    }
}
