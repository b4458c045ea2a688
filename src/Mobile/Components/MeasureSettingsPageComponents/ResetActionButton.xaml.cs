/*
 * Button subclass for MAUI whose constructor loads its paired XAML markup.
 */
namespace VeldeLia.Mobile.Components.MeasureSettingsPageComponents;

public partial class ResetActionButton : 
    global::Microsoft.Maui.Controls.Button
{
    public ResetActionButton()
    {
        InitializeComponent();
    }
}
