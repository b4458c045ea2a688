// Stand-in for the MAUI controls the app shows and the user acts on (Label, Span, FormattedString, Button, ImageButton, Image,
// Entry, Editor, CheckBox, Switch, Picker, BoxView, TapGestureRecognizer) and their event args - MAUI is not served here.
// Nothing is drawn. A user's acts are public: Button/ImageButton.SendClicked(), TapGestureRecognizer.SendTapped(view), and setting
// CheckBox.IsChecked, Entry/Editor.Text, Switch.IsToggled or Picker.SelectedIndex raises the control's event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui
{
    public enum TextAlignment { Start, Center, End }

    public enum LineBreakMode { WordWrap, CharacterWrap }

    /// <summary>A font as the app asks for it (only the size is used).</summary>
    public readonly struct Font
    {
        Font(double size) => Size = size;

        public double Size { get; }

        public static Font SystemFontOfSize(double size) => new(size);
    }
}

namespace Microsoft.Maui.Controls
{
    public enum EditorAutoSizeOption { TextChanges }

    /// <summary>
    /// Carries no Value here, unlike MAUI, where the args hold the new checked state, so handlers
    /// must read CheckBox.IsChecked instead.
    /// </summary>
    public class CheckedChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Carries no Value either, so handlers read Switch.IsToggled, where MAUI gives the new state
    /// in the args.
    /// </summary>
    public class ToggledEventArgs : EventArgs
    {
    }

    public class TextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds only the new text; MAUI's TextChangedEventArgs is built from the old and the new
        /// value and also exposes OldTextValue.
        /// </summary>
        public TextChangedEventArgs(string newTextValue) => NewTextValue = newTextValue;
        public string NewTextValue { get; }
    }

    public class FocusEventArgs : EventArgs
    {
    }

    /// <summary>
    /// No Parameter here; MAUI's TappedEventArgs carries the recognizer's CommandParameter.
    /// </summary>
    public class TappedEventArgs : EventArgs
    {
    }

    public class TapGestureRecognizer : Element
    {
        public event EventHandler<TappedEventArgs> Tapped;

        /// <summary>A user's tap on the view this recognizer is attached to.</summary>
        public void SendTapped(View sender) => Tapped?.Invoke(sender, new TappedEventArgs());
    }

    [ContentProperty(nameof(Spans))]
    public class FormattedString : Element
    {
        public FormattedString() => Spans = new LogicalCollection<Span>(this);

        public IList<Span> Spans { get; }

        /// <summary>The text of all spans, as the label shows it.</summary>
        public override string ToString() => string.Concat(Spans.Select(span => span.Text));
    }

    public class Span : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Span));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(Label),
            propertyChanged: Element.ReplaceLogicalChild);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Label));
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Label));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Label));
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(Label));
        public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Create(nameof(LineBreakMode), typeof(LineBreakMode), typeof(Label), LineBreakMode.WordWrap);
        public static readonly BindableProperty MaxLinesProperty = BindableProperty.Create(nameof(MaxLines), typeof(int), typeof(Label), -1);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public FormattedString FormattedText { get => (FormattedString)GetValue(FormattedTextProperty); set => SetValue(FormattedTextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public LineBreakMode LineBreakMode { get => (LineBreakMode)GetValue(LineBreakModeProperty); set => SetValue(LineBreakModeProperty, value); }
        public int MaxLines { get => (int)GetValue(MaxLinesProperty); set => SetValue(MaxLinesProperty, value); }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Button));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Button));
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Button));
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Button));

        public event EventHandler Clicked;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        /// <summary>A user's click: raises Clicked when the button is enabled.</summary>
        public void SendClicked()
        {
            // Only Clicked is raised; this Button has no Command, which a click in MAUI also
            // executes when the button is enabled.
            if (IsEnabled)
                Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ImageButton : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton));

        public event EventHandler Clicked;

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        /// <summary>A user's click: raises Clicked when the button is enabled.</summary>
        public void SendClicked()
        {
            if (IsEnabled)
                Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(Image));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }

    public class InputView : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InputView), null, BindingMode.TwoWay,
            (bindable, oldValue, newValue) => ((InputView)bindable).TextChanged?.Invoke(bindable, new TextChangedEventArgs((string)newValue)));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(InputView));
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(InputView));
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(InputView), int.MaxValue);

        /// <summary>Raised when Text changes, e.g. when a user types (set Text to type).</summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
    }

    public class Entry : InputView
    {
    }

    public class Editor : InputView
    {
        public static readonly BindableProperty AutoSizeProperty = BindableProperty.Create(nameof(AutoSize), typeof(EditorAutoSizeOption), typeof(Editor));

        public EditorAutoSizeOption AutoSize { get => (EditorAutoSizeOption)GetValue(AutoSizeProperty); set => SetValue(AutoSizeProperty, value); }
    }

    public class CheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay,
            (bindable, oldValue, newValue) => ((CheckBox)bindable).CheckedChanged?.Invoke(bindable, new CheckedChangedEventArgs()));
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(CheckBox));

        /// <summary>Raised when IsChecked changes, e.g. when a user taps the box (set IsChecked to tap).</summary>
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(Switch), false, BindingMode.TwoWay,
            (bindable, oldValue, newValue) => ((Switch)bindable).Toggled?.Invoke(bindable, new ToggledEventArgs()));

        /// <summary>Raised when IsToggled changes, e.g. when a user flips the switch (set IsToggled to flip).</summary>
        public event EventHandler<ToggledEventArgs> Toggled;

        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }
    }

    public class Picker : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(Picker));
        /// <summary>
        /// No coercion here: MAUI clamps SelectedIndex to the range from -1 to the last item's
        /// index, while this stub keeps an index past the end as it was set.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay,
            (bindable, oldValue, newValue) => ((Picker)bindable).SelectedIndexChanged?.Invoke(bindable, EventArgs.Empty));

        /// <summary>Raised when SelectedIndex changes, e.g. when a user picks an item (set SelectedIndex to pick).</summary>
        public event EventHandler SelectedIndexChanged;

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
    }

    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(BoxView));

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }
}
