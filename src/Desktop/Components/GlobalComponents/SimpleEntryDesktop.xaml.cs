/*
 * Wraps an entry in a Syncfusion text input layout and exposes its text and maximum length as
 * bindable properties, which the constructor binds to the inner EntryInput so pages set them on
 * the outer control.
 */
namespace VeldeLia.Desktop.Components.GlobalComponents;

public partial class SimpleEntryDesktop : Syncfusion.Maui.Core.SfTextInputLayout
{
    public static readonly BindableProperty TextValueProperty = BindableProperty.Create(nameof(TextValue), typeof(string), typeof(SimpleEntryDesktop));
    public string TextValue
    {
        get => (string)(GetValue(TextValueProperty));
        set
        {
            SetValue(TextValueProperty, value);
        }
    }

    /// <summary>
    /// Defaults to int.MaxValue, so input length is effectively unlimited until set.
    /// </summary>
    public static readonly BindableProperty MaxLenghtProperty = BindableProperty.Create(nameof(MaxLenght), typeof(int), typeof(SimpleEntryDesktop), int.MaxValue);
    public int MaxLenght
    {
        get => (int)(GetValue(MaxLenghtProperty));
        set
        {
            SetValue(MaxLenghtProperty, value);
        }
    }

    public SimpleEntryDesktop()
    {
        InitializeComponent();
        // Entry.Text binds two-way by default, so typed text flows back into TextValue.
        EntryInput.SetBinding(Entry.TextProperty, new Binding("TextValue", source: this));
        // The path string must match the property's spelling exactly or the binding silently
        // fails.
        EntryInput.SetBinding(InputView.MaxLengthProperty, new Binding("MaxLenght", source: this));
    }
}
