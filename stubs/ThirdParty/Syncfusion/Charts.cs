// Stand-in for Syncfusion.Maui.Charts (not served here): SfCartesianChart holding its axes, series and palette; series
// bound to their items (ItemsSource; YBindingPath names the value plotted). Axes and series are logical children of the chart. Nothing is drawn.
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Charts
{
    public abstract class ChartBase : View
    {
        public IList<Brush> PaletteBrushes { get; set; }
    }

    [ContentProperty(nameof(Series))]
    public class SfCartesianChart : ChartBase
    {
        public SfCartesianChart()
        {
            XAxes = new LogicalCollection<ChartAxis>(this);
            YAxes = new LogicalCollection<ChartAxis>(this);
            Series = new LogicalCollection<CartesianSeries>(this);
        }

        public IList<ChartAxis> XAxes { get; }
        public IList<ChartAxis> YAxes { get; }
        public IList<CartesianSeries> Series { get; }
    }

    /// <summary>How a user may zoom and pan the chart (nothing is drawn, so the chart keeps none).</summary>
    public class ChartZoomPanBehavior : Element
    {
    }

    public abstract class ChartAxis : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartAxis), true);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
    }

    public class NumericalAxis : ChartAxis
    {
    }

    public class DateTimeAxis : ChartAxis
    {
    }

    public class ChartAxisTitle : Element
    {
    }

    public abstract class ChartSeries : Element
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries));
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartSeries), true);

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
    }

    public abstract class CartesianSeries : ChartSeries
    {
        /// <summary>The property of each item that gives its Y value.</summary>
        public string YBindingPath { get; set; }
    }

    public class LineSeries : CartesianSeries
    {
    }

    public class StackingColumnSeries : CartesianSeries
    {
    }

    public class StepAreaSeries : CartesianSeries
    {
    }
}
