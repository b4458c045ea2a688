/*
 * Code-behind for a Label used as a graph title; loads its XAML.
 */
namespace VeldeLia.Mobile.Components.GraphsPageComponents;

public partial class GraphTitle : Label
{
    public GraphTitle()
    {
        InitializeComponent();
    }
}
