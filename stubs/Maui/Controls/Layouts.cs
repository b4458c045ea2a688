// Stand-in for the MAUI layouts and containers (StackLayout, VerticalStackLayout, HorizontalStackLayout, FlexLayout, Grid,
// ScrollView, Border, Frame) and Microsoft.Maui.Layouts' flex values - MAUI is not served here. They hold their children and
// values; nothing is measured or drawn.
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Microsoft.Maui
{
    public enum ScrollBarVisibility { Default }
}

namespace Microsoft.Maui.Layouts
{
    public enum FlexDirection { Column, Row }
    public enum FlexJustify { Start, Center, End, SpaceBetween, SpaceAround, SpaceEvenly }
    public enum FlexWrap { NoWrap, Wrap }
    public enum FlexAlignItems { Center, Start, End }
    public enum FlexAlignSelf { Center, Start, End }

    public readonly struct FlexBasis
    {
        /// <summary>
        /// No check on the arguments here, unlike MAUI's FlexBasis, which throws for a negative
        /// length or for a relative length above 1.
        /// </summary>
        public FlexBasis(float length, bool isRelative = false)
        {
            Length = length;
            IsRelative = isRelative;
        }

        public float Length { get; }
        public bool IsRelative { get; }

        public static implicit operator FlexBasis(float length) => new(length);

        /// <summary>"12%" or a length.</summary>
        public static FlexBasis Parse(string text)
        {
            // Turns "12%" into a relative basis of 0.12 and "48" into a length of 48; unlike
            // MAUI's FlexBasis type converter, "auto" is not read and makes float.Parse throw a
            // FormatException.
            text = text.Trim();
            if (text.EndsWith('%'))
                return new FlexBasis(float.Parse(text[..^1], CultureInfo.InvariantCulture) / 100, true);
            return new FlexBasis(float.Parse(text, CultureInfo.InvariantCulture));
        }
    }
}

namespace Microsoft.Maui.Controls
{
    public enum ScrollToPosition { Start }

    public class StackLayout : Layout
    {
    }

    public class VerticalStackLayout : Layout
    {
    }

    public class HorizontalStackLayout : Layout
    {
    }

    public class FlexLayout : Layout
    {
        public static readonly BindableProperty DirectionProperty = BindableProperty.Create(nameof(Direction), typeof(FlexDirection), typeof(FlexLayout), FlexDirection.Row);
        public static readonly BindableProperty JustifyContentProperty = BindableProperty.Create(nameof(JustifyContent), typeof(FlexJustify), typeof(FlexLayout));
        /// <summary>
        /// With no default given, this starts at Center, the first member here; MAUI's
        /// FlexAlignItems also has Stretch, which is its default.
        /// </summary>
        public static readonly BindableProperty AlignItemsProperty = BindableProperty.Create(nameof(AlignItems), typeof(FlexAlignItems), typeof(FlexLayout));
        public static readonly BindableProperty WrapProperty = BindableProperty.Create(nameof(Wrap), typeof(FlexWrap), typeof(FlexLayout));
        public static readonly BindableProperty BasisProperty = BindableProperty.CreateAttached("Basis", typeof(FlexBasis), typeof(FlexLayout));
        /// <summary>
        /// Starts at Center here; MAUI's FlexAlignSelf also has Auto, which is its default.
        /// </summary>
        public static readonly BindableProperty AlignSelfProperty = BindableProperty.CreateAttached("AlignSelf", typeof(FlexAlignSelf), typeof(FlexLayout));

        public FlexDirection Direction { get => (FlexDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
        public FlexJustify JustifyContent { get => (FlexJustify)GetValue(JustifyContentProperty); set => SetValue(JustifyContentProperty, value); }
        public FlexAlignItems AlignItems { get => (FlexAlignItems)GetValue(AlignItemsProperty); set => SetValue(AlignItemsProperty, value); }
        public FlexWrap Wrap { get => (FlexWrap)GetValue(WrapProperty); set => SetValue(WrapProperty, value); }

        public static void SetBasis(BindableObject bindable, FlexBasis value) => bindable.SetValue(BasisProperty, value);
        public static void SetAlignSelf(BindableObject bindable, FlexAlignSelf value) => bindable.SetValue(AlignSelfProperty, value);
    }

    /// <summary>A row of a Grid, as the XAML declares it (nothing is laid out, so the Grid keeps no rows).</summary>
    public sealed class RowDefinition { }

    public class Grid : Layout
    {
    }

    [ContentProperty(nameof(Content))]
    public class ScrollView : View
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ScrollView),
            propertyChanged: Element.ReplaceLogicalChild);
        public static readonly BindableProperty VerticalScrollBarVisibilityProperty = BindableProperty.Create(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(ScrollView));

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }

        /// <summary>Nothing is drawn, so there is nothing to scroll: completes at once.</summary>
        public Task ScrollToAsync(double x, double y, bool animated) => Task.CompletedTask;

        /// <summary>Nothing is drawn, so there is nothing to scroll: completes at once.</summary>
        public Task ScrollToAsync(Element element, ScrollToPosition position, bool animated) => Task.CompletedTask;
    }

    [ContentProperty(nameof(Content))]
    public class Border : View
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(Border),
            propertyChanged: Element.ReplaceLogicalChild);

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class Frame : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Frame));
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(Frame), -1f);
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(Frame), true);

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
    }
}
