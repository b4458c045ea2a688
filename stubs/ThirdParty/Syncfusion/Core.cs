// Stand-in for Syncfusion.Maui.Core (not served here): SfView, SfContentView, SfTextInputLayout, LabelStyle, SfChipGroup, SfBusyIndicator
// and the Syncfusion.Maui.Themes namespace. Plain controls on the MAUI stand-in that hold the values the app sets or binds; nothing is drawn.
using System.Collections;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/maui", "Syncfusion.Maui.Core")]

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// No None value here; Syncfusion's ContainerType also has None, for a layout drawn with no
    /// container.
    /// </summary>
    public enum ContainerType { Filled, Outlined }

    public class SfView : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(SfView));

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }

    [ContentProperty(nameof(Content))]
    public class SfContentView : SfView
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfContentView),
            propertyChanged: Element.ReplaceLogicalChild);

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    /// <summary>A labelled frame around an input view (its Content).</summary>
    public class SfTextInputLayout : SfContentView
    {
        public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout), string.Empty);
        public static readonly BindableProperty ShowHintProperty = BindableProperty.Create(nameof(ShowHint), typeof(bool), typeof(SfTextInputLayout), true);
        public static readonly BindableProperty ContainerTypeProperty = BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout));
        public static readonly BindableProperty ContainerBackgroundProperty = BindableProperty.Create(nameof(ContainerBackground), typeof(Brush), typeof(SfTextInputLayout));
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Color), typeof(SfTextInputLayout));
        public static readonly BindableProperty OutlineCornerRadiusProperty = BindableProperty.Create(nameof(OutlineCornerRadius), typeof(double), typeof(SfTextInputLayout), 3.5);
        public static readonly BindableProperty InputViewPaddingProperty = BindableProperty.Create(nameof(InputViewPadding), typeof(Thickness), typeof(SfTextInputLayout));
        public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(SfTextInputLayout),
            propertyChanged: Element.ReplaceLogicalChild);

        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }
        public bool ShowHint { get => (bool)GetValue(ShowHintProperty); set => SetValue(ShowHintProperty, value); }
        public ContainerType ContainerType { get => (ContainerType)GetValue(ContainerTypeProperty); set => SetValue(ContainerTypeProperty, value); }
        public Brush ContainerBackground { get => (Brush)GetValue(ContainerBackgroundProperty); set => SetValue(ContainerBackgroundProperty, value); }
        public Color Stroke { get => (Color)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public double OutlineCornerRadius { get => (double)GetValue(OutlineCornerRadiusProperty); set => SetValue(OutlineCornerRadiusProperty, value); }
        public Thickness InputViewPadding { get => (Thickness)GetValue(InputViewPaddingProperty); set => SetValue(InputViewPaddingProperty, value); }
        public View TrailingView { get => (View)GetValue(TrailingViewProperty); set => SetValue(TrailingViewProperty, value); }
    }

    /// <summary>Text style of a Syncfusion label (e.g. the hint of SfTextInputLayout).</summary>
    public class LabelStyle : Element
    {
    }

    /// <summary>A group of chips, one per item of ItemsSource.</summary>
    public class SfChipGroup : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(SfChipGroup));

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        /// <summary>
        /// These chip properties are plain properties here, so XAML can set them but cannot bind
        /// them; in Syncfusion's SfChipGroup they are bindable.
        /// </summary>
        public Brush ChipBackground { get; set; }
        public Brush ChipStroke { get; set; }
        public Color ChipTextColor { get; set; }
        public CornerRadius ChipCornerRadius { get; set; }
        public Thickness ChipPadding { get; set; }
        public Layout ChipLayout { get; set; }
    }

    /// <summary>A busy animation (nothing turns here).</summary>
    public class SfBusyIndicator : View
    {
    }
}

namespace Syncfusion.Maui.Themes
{
    /// <summary>Syncfusion has this namespace; App.xaml.cs imports it (for nothing it uses), so it must exist.</summary>
    static class NamespaceHolder { }
}
