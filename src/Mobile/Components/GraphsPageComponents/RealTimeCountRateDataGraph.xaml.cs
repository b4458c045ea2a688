/*
 * Real-time count-rate chart whose single series draws whatever collection is bound into Source.
 * The export button works apart from that binding and sends the GraphsPageViewModel singleton's
 * CountRateList to the shared export service.
 */
using System.Collections.ObjectModel;
using VeldeLia.Services;
using VeldeLia.Datas.Graphs;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using Syncfusion.Maui.Charts;

namespace VeldeLia.Mobile.Components.GraphsPageComponents;

public partial class RealTimeCountRateDataGraph : Frame
{
    public RealTimeCountRateDataGraph()
    {
        InitializeComponent();
        // The source is this control, so the series tracks Source itself, not the BindingContext.
        Chart.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("Source", source: this));
    }
    
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        propertyName: "Source",
        returnType: typeof(ObservableCollection<CountRateChartDatas>),
        defaultBindingMode: BindingMode.TwoWay,
        declaringType: typeof(GraphsPageViewModel));
    
    public ObservableCollection<CountRateChartDatas> Source
    {
        get { return (ObservableCollection<CountRateChartDatas>)GetValue(SourceProperty); }
        set { SetValue(SourceProperty, value); }
    }
    
    async void ExportButton_OnClicked(object sender, EventArgs e)
    {
        // Exports the view model's list as it stands, unsorted. If a host binds another collection
        // into Source, the export can differ from the chart.
        await ExportGraphsService.Instance.ExportCountRateGraphs(GraphsPageViewModel.Instance.CountRateList);
    }
}
