/*
 * Frame control that charts dose-rate data given through its Source property and exports graphs on
 * a button click. The chart's items come from Source, but the export reads the dose-rate list of
 * the shared graphs page view model instead.
 */
using VeldeLia.Datas.Graphs;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Services;
using System.Collections.ObjectModel;

namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;
public partial class RealTimeDoseRateDataGraphDesktop : Frame
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ObservableCollection<DoseRateChartDatas>), typeof(RealTimeDoseRateDataGraphDesktop), defaultBindingMode: BindingMode.TwoWay);

    public RealTimeDoseRateDataGraphDesktop()
    {
        InitializeComponent();
        // Binds the chart series to this control's own Source, so whatever collection is assigned
        // to Source feeds the chart.
        Chart.SetBinding(Syncfusion.Maui.Charts.ChartSeries.ItemsSourceProperty, new Binding(nameof(Source), source: this));
    }

    private async void ExportGraphButton_OnClicked(object sender, EventArgs e)
    {
        await ExportGraphsService.Instance.ExportDoseRateGraphs(GraphsPageViewModelDesktop.Instance.DoseRateList);
    }

    public ObservableCollection<DoseRateChartDatas> Source
    {
        get => (ObservableCollection<DoseRateChartDatas>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
}
