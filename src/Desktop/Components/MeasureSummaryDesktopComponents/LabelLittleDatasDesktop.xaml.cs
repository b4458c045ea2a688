/*
 * Label with no code behavior beyond loading its XAML-defined appearance.
 */
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;

public partial class LabelLittleDatasDesktop : Label
{
    public LabelLittleDatasDesktop()
    {
        InitializeComponent();
    }
}
