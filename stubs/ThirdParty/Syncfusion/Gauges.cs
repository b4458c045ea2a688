// Stand-in for Syncfusion.Maui.Gauges (not served here): SfLinearGauge holding its line style, coloured ranges and marker pointers;
// a pointer's Value is bindable and follows the gauge's BindingContext (ranges and pointers are logical children). Nothing is drawn.
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Gauges
{
    public enum GaugeAlignment { Center }

    public enum GaugeElementPosition { Cross }

    public enum ShapeType { InvertedTriangle, Rectangle }

    public class SfLinearGauge : View
    {
        public SfLinearGauge()
        {
            Ranges = new LogicalCollection<LinearRange>(this);
            MarkerPointers = new LogicalCollection<LinearMarkerPointer>(this);
        }

        public bool ShowLabels { get; set; } = true;
        public bool ShowTicks { get; set; } = true;
        public LinearLineStyle LineStyle { get; set; }
        public IList<LinearRange> Ranges { get; }
        public IList<LinearMarkerPointer> MarkerPointers { get; }
    }

    public class LinearLineStyle : Element
    {
        public Brush Fill { get; set; }
        public double Thickness { get; set; }
    }

    /// <summary>A coloured band of the gauge, from StartValue to EndValue.</summary>
    public class LinearRange : Element
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
        public Brush Fill { get; set; }
        public GaugeElementPosition Position { get; set; }
    }

    public abstract class LinearPointer : Element
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(LinearPointer));

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public GaugeElementPosition Position { get; set; }
        public GaugeAlignment Alignment { get; set; }
    }

    public abstract class LinearMarkerPointer : LinearPointer
    {
    }

    public class LinearShapePointer : LinearMarkerPointer
    {
        public ShapeType ShapeType { get; set; }
        public double ShapeHeight { get; set; }
        public double ShapeWidth { get; set; }
        public Brush Fill { get; set; }
    }
}
