/*
 * Code-behind for a badge view derived from Frame, with its content defined in compiled XAML.
 */
using Microsoft.Maui.Controls.Xaml; // Required for XamlC

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureDetailComponents;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MesureSendBadge : Frame
{
    public MesureSendBadge()
    {
        // Builds the XAML-declared content and properties, so without this call the badge stays an
        // empty Frame.
        InitializeComponent();
    }
}
