/*
 * A Syncfusion button whose content and appearance come from its paired XAML markup.
 */
using Syncfusion.Maui.Buttons;
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class OpenRadiationMeasureTypeButtonDesktop : SfButton
{
    /// <summary>
    /// InitializeComponent applies that XAML when the button is constructed.
    /// </summary>
    public OpenRadiationMeasureTypeButtonDesktop() => this.InitializeComponent();
}
