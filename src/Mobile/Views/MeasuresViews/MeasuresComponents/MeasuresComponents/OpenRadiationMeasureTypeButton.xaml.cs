/*
 * Syncfusion button subclass whose look is defined in its paired XAML markup.
 */
using Syncfusion.Maui.Buttons;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class OpenRadiationMeasureTypeButton : SfButton
{
    public OpenRadiationMeasureTypeButton()
    {
        // Applies the XAML-declared properties, so it must run first in the constructor.
        InitializeComponent();
    }
}
