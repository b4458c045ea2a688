/*
 * Label subclass built from its compiled XAML; the measure summary page shows count rate, dose
 * rate and cumulative dose values in it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelBigDatas : Label
    {
        public LabelBigDatas()
        {
            InitializeComponent();
        }
    }
}
