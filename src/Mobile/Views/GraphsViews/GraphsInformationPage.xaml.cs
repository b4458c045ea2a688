/*
 * Code-behind for a page deriving from GradientContentPage; its constructor only loads the
 * XAML-declared content.
 */
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.GraphsViews;

public partial class GraphsInformationPage : GradientContentPage
{
    public GraphsInformationPage()
    {
        // Builds the controls declared in the page's XAML markup.
        InitializeComponent();
    }
}
