/*
 * Code-behind for a gradient-background page that only loads its XAML-defined content.
 */
using VeldeLia.Mobile.Components.GlobalComponents;
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Pages;

public partial class GraphsInformationPage : GradientContentPage
{
    public GraphsInformationPage()
    {
        this.InitializeComponent();
    }
}
