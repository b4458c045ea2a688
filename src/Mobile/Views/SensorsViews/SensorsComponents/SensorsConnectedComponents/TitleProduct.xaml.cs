/*
 * A Label subclass whose properties come only from its paired XAML markup.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectedComponents;

public partial class TitleProduct : Label
{
    public TitleProduct()
    {
        // Applies the XAML-declared properties when the label is constructed.
        InitializeComponent();
    }
}
