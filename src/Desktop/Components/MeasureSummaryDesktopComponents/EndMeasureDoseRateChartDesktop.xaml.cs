/*
 * Frame showing a step-area chart of end-of-measure readings with an export button; the bindable
 * Source collection feeds the chart and is passed to the export service on click.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Components.MeasureSummaryPageComponents;
using VeldeLia.Services;

namespace VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;

public partial class EndMeasureDoseRateChartDesktop : Frame
{
    /// <summary>
    /// The binding mode defaults to two-way, so bound sources also receive values set here.
    /// </summary>
    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source),
            typeof(ObservableCollection<OpenRadiationMeasure>),
            typeof(EndMeasureDoseRateChart),
            defaultBindingMode: BindingMode.TwoWay);

    public EndMeasureDoseRateChartDesktop()
    {
        InitializeComponent();

        // Binding to this control's own Source updates the chart's items whenever Source is
        // reassigned.
        Chart.SetBinding(Utils.CustomControls.CustomStepArea.ItemsSourceProperty, new Binding(nameof(Source), source: this));
    }

    private async void ExportGraphsButton_OnClicked(object sender, EventArgs e)
    {
        await ExportGraphsService.Instance.ExportOpenRadiationEndMeasureGraphs(Source);
    }

    public ObservableCollection<OpenRadiationMeasure> Source
    {
        get => (ObservableCollection<OpenRadiationMeasure>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
}
