using VeldeLia.Mobile.Components.GlobalComponents;

namespace VeldeLia.Mobile.Pages;

public partial class MapPage : GradientContentPage
{
    public MapPage()
    {
        InitializeComponent();
    }
}
