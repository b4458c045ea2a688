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

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelLittleDatas : Label
    {
        public LabelLittleDatas()
        {
            InitializeComponent();
        }
    }
}

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelOptional : Label
    {
        public LabelOptional()
        {
            InitializeComponent();
        }
    }
}

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelSubtitle : Label
    {
        public LabelSubtitle()
        {
            InitializeComponent();
        }
    }
}

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelTitle : Label
    {
        public LabelTitle()
        {
            InitializeComponent();
        }
    }
}
