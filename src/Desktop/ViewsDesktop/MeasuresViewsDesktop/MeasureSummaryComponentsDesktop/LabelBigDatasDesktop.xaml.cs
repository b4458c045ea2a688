/*
 * Label whose look comes entirely from its XAML; the constructor only loads that markup.
 */
using VeldeLia.Datas.Measures;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class LabelBigDatasDesktop : Label
{
    public LabelBigDatasDesktop()
    {
        InitializeComponent();
    }
}
