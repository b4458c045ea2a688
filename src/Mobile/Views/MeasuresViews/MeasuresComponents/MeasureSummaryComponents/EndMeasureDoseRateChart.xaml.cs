/*
 * Displays a collection of radiation measures as a chart with an optional altitude series, and
 * lets the user export the graphs. The Source and IsVisibleAltitude bindable properties are the
 * only inputs: constructor bindings wire them to the chart series, axis and labels, so setting
 * either property updates the display.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using VeldeLia.Utils.CustomControls;
using Syncfusion.Maui.Charts;
using OpenRadiationMeasure = VeldeLia.Datas.Measures.OpenRadiationMeasure;
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

public partial class EndMeasureDoseRateChart : Border
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        nameof(Source),
        typeof(ObservableCollection<VeldeLia.Datas.Measures.OpenRadiationMeasure>),
        typeof(EndMeasureDoseRateChart),
        null,
        BindingMode.TwoWay);
    
    /// <summary>
    /// Registered under the name IsVisibleAltitude, which is the name the constructor's bindings
    /// look up, not this field's name.
    /// </summary>
    public static readonly BindableProperty AltitudeVisibilityProperty = BindableProperty.Create(
        nameof(IsVisibleAltitude),
        typeof(bool),
        typeof(EndMeasureDoseRateChart),
        null,
        BindingMode.TwoWay);

    public EndMeasureDoseRateChart()
    {
        InitializeComponent();
        
        // Both series read the same Source collection, so assigning a new collection redraws both.
        Chart.SetBinding(ChartSeries.ItemsSourceProperty, new Binding(nameof(Source), source: this));
        Chart2.SetBinding(ChartSeries.ItemsSourceProperty, new Binding(nameof(Source), source: this));
        
        // One flag shows or hides the altitude series, its axis, unit label and legend together.
        Chart2.SetBinding(ChartSeries.IsVisibleProperty, new Binding(nameof(IsVisibleAltitude), source: this));
        AltitudeAxis.SetBinding(ChartAxis.IsVisibleProperty, new Binding(nameof(IsVisibleAltitude), source: this));

        AltitudeUnity.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisibleAltitude), source: this));
        AltitudeLegend.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisibleAltitude), source: this));

        // The single palette brush comes from the "GreenBlue" key of the first merged resource
        // dictionary, so that dictionary must hold it.
        this.CartesianChart.PaletteBrushes = new List<Brush>()
        {
            new SolidColorBrush((Color)Microsoft.Maui.Controls.Application.Current?.Resources.MergedDictionaries.First()["GreenBlue"])
        };
    }

    /// <summary>
    /// Exports whatever collection Source holds at click time.
    /// </summary>
    private async void ExportGraphsButton_OnClicked(object sender, EventArgs e)
    {
        await ExportGraphsService.Instance.ExportOpenRadiationEndMeasureGraphs(Source);
    }
    
    public ObservableCollection<VeldeLia.Datas.Measures.OpenRadiationMeasure> Source
    {
        get => (ObservableCollection<VeldeLia.Datas.Measures.OpenRadiationMeasure>) GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
    
    public bool IsVisibleAltitude
    {
        get => (bool) GetValue(AltitudeVisibilityProperty);
        set => SetValue(AltitudeVisibilityProperty, value);
    }
}
