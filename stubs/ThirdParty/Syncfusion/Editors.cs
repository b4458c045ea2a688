// Stand-in for Syncfusion.Maui.Inputs (SfNumericEntry), Syncfusion.Maui.Sliders (SfSlider and its style types) and Syncfusion.Maui.ProgressBar
// (SfLinearProgressBar) - not served here. Their values are bindable (two-way for what a user changes); nothing is drawn.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>A numeric text box: Value is what the user typed (null when empty).</summary>
    public class SfNumericEntry : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double?), typeof(SfNumericEntry), null, BindingMode.TwoWay);

        public double? Value { get => (double?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public string CustomFormat { get; set; }
        public string Placeholder { get; set; }
        public Color TextColor { get; set; }
    }
}

namespace Syncfusion.Maui.Sliders
{
    public class SfSlider : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(SfSlider), 0d, BindingMode.TwoWay);

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
    }

    /// <summary>The look of the slider's parts, as the XAML declares them (nothing is drawn, so the slider keeps none).</summary>
    public class SliderThumbStyle : Element { }

    public class SliderTrackStyle : Element { }

    public class SliderThumbOverlayStyle : Element { }
}

namespace Syncfusion.Maui.ProgressBar
{
    public class SfLinearProgressBar : View
    {
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfLinearProgressBar), 0d);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfLinearProgressBar), 100d);
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(SfLinearProgressBar), 0d);

        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
    }
}
