/*
 * Label subclass whose constructor only loads its XAML-defined appearance.
 */
namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;


public partial class GraphTitleDesktop : Label
{
    public GraphTitleDesktop()
    {
        InitializeComponent();
    }
}
