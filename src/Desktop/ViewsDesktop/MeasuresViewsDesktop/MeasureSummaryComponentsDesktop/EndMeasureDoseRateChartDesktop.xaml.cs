/*
 * Framed dose-rate chart that plots the measures held in its bindable Source collection; its
 * export button hands that same collection to the shared export service.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using Syncfusion.Maui.Charts;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class EndMeasureDoseRateChartDesktop : Frame
{
    public EndMeasureDoseRateChartDesktop()
    {
        InitializeComponent();
        
        // Binds the series ItemsSource to this control's own Source, so assigning a new collection
        // to Source updates the plotted points.
        Chart.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("Source", source:this));
    }

    private async void ExportGraphsButton_OnClicked(object sender, EventArgs e)
    {
        // Exports whatever collection Source holds when the button is clicked.
        await ExportGraphsService.Instance.ExportOpenRadiationEndMeasureGraphs(Source);
    }

    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source), typeof(ObservableCollection<OpenRadiationMeasure>),
            typeof(EndMeasureDoseRateChart), defaultBindingMode: BindingMode.TwoWay);

    public ObservableCollection<OpenRadiationMeasure> Source
    {
        get => (ObservableCollection<OpenRadiationMeasure>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
}
