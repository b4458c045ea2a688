/*
 * A Label whose settings come from its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.GraphsViews.GraphsPageComponents;
public partial class GraphTitle : Label
{
    public GraphTitle()
    {
        // Without this call, the XAML-declared settings are never applied.
        InitializeComponent();
    }
}
