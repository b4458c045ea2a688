/*
 * Displays count-rate points in a chart inside a border. The constructor ties the chart's
 * line-series items source to the bindable Source collection, while the export button sends the
 * shared view model's count-rate list, not Source, to the export service.
 */
namespace VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;

using Microsoft.Maui.Controls.Xaml;
using System.Collections.ObjectModel;
using Syncfusion.Maui.Charts;
using Datas.Graphs;
using Resources.Strings;
using ViewModels.GraphsViewModels;
using Services;

public partial class RealTimeCountRateDataGraph : Border
{
	public static readonly BindableProperty SourceProperty =
		BindableProperty.Create(
			"Source",
			typeof(ObservableCollection<CountRateChartDatas>),
			typeof(GraphsPageViewModel));

	public ObservableCollection<CountRateChartDatas> Source
	{
		get => (ObservableCollection<CountRateChartDatas>)GetValue(SourceProperty);
		set => SetValue(SourceProperty, value);
	}

	public RealTimeCountRateDataGraph()
	{
		InitializeComponent();
		// Runs after InitializeComponent because that call creates the named Chart element, and
		// binding to this lets reassigning Source update the chart.
		Chart.SetBinding(LineSeries.ItemsSourceProperty, new Binding("Source", source: this));
	}

	private async void ExportButton_OnClicked(object? sender, EventArgs e)
	{
		await ExportGraphsService.Instance.ExportCountRateGraphs(GraphsPageViewModel.Instance.CountRateList);
	}
}
