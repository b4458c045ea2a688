/*
 * Label with no code logic; its appearance comes from the XAML markup.
 */
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;

public partial class LabelBigDatasDesktop : Label
{
    public LabelBigDatasDesktop()
    {
        InitializeComponent();
    }
}
