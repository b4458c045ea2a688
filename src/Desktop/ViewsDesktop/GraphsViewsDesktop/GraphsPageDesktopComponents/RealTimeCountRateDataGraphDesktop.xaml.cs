/*
 * Frame control that plots a bindable Source collection of count-rate data and exports count-rate
 * graphs when its button is clicked. The chart series reads Source through a binding set in the
 * constructor, while export takes the graphs page view model singleton's list instead.
 */
using System;
using System.Collections.ObjectModel;
using VeldeLia.Datas.Graphs;
using VeldeLia.Services;


namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;


public partial class RealTimeCountRateDataGraphDesktop : Frame
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ObservableCollection<CountRateChartDatas>), typeof(RealTimeDoseRateDataGraphDesktop), defaultBindingMode: BindingMode.OneWay);

    public RealTimeCountRateDataGraphDesktop()
    {
        InitializeComponent();
        // Runs after InitializeComponent, which creates Chart; binding to this control's Source
        // lets a parent's binding reach the series.
        Chart.SetBinding(Syncfusion.Maui.Charts.LineSeries.ItemsSourceProperty, new Binding("Source", source: this));
    }

    private async void ExportButton_OnClicked(object? sender, EventArgs e)
    {
        await ExportGraphsService.Instance.ExportCountRateGraphs(ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop.GraphsPageViewModelDesktop.Instance.CountRateList);
    }

    public ObservableCollection<CountRateChartDatas> Source
    {
        get => (ObservableCollection<CountRateChartDatas>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
}
