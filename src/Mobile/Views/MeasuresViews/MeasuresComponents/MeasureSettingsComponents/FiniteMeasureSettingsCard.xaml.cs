/*
 * A duration card of hour, minute and second entries. The constructor binds their enabled state,
 * their texts and an error label to the card's own bindable properties, which a parent can bind
 * two-way. Every text change asks the shared settings page view model to validate, then sets the
 * value of any blank entry to zero.
 */
using Microsoft.Maui.Controls;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSettingsComponents;

public partial class FiniteMeasureSettingsCard : MeasureSettingsCard
{
    /// <summary>
    /// Drives IsEnabled of all three entries at once through the constructor bindings, so one flag
    /// locks or unlocks the whole duration.
    /// </summary>
    public static readonly BindableProperty AreEnableEntryProperty = BindableProperty.Create(propertyName: "AreEnableEntry", returnType: typeof(bool), declaringType: typeof(FiniteMeasureSettingsCard), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

    public bool AreEnableEntry
    {
        get => (bool)GetValue(AreEnableEntryProperty);
        set => SetValue(AreEnableEntryProperty, value);
    }
    /// <summary>
    /// The numeric side of HourEntry's text; the binding converts between this int and the entry's
    /// string.
    /// </summary>
    public static readonly BindableProperty HoursValueProperty = BindableProperty.Create(propertyName: "HoursValue", returnType: typeof(int), declaringType: typeof(FiniteMeasureSettingsCard), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

    public int HoursValue
    {
        get => (int)GetValue(HoursValueProperty);
        set => SetValue(HoursValueProperty, value);
    }

    public static readonly BindableProperty MinutesValueProperty = BindableProperty.Create(propertyName: "MinutesValue", returnType: typeof(int), declaringType: typeof(FiniteMeasureSettingsCard), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

    public int MinutesValue
    {
        get => (int)GetValue(MinutesValueProperty);
        set => SetValue(MinutesValueProperty, value);
    }

    /// <summary>
    /// The constructor binds SecondsEntry to this exact name, so renaming it means changing that
    /// binding path string too.
    /// </summary>
    public static readonly BindableProperty SecondesValueProperty = BindableProperty.Create(propertyName: "SecondesValue", returnType: typeof(int), declaringType: typeof(FiniteMeasureSettingsCard), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

    public int SecondesValue
    {
        get => (int)GetValue(SecondesValueProperty);
        set => SetValue(SecondesValueProperty, value);
    }

    /// <summary>
    /// Text shown by ErrorDurationLabel through the binding set in the constructor.
    /// </summary>
    public static readonly BindableProperty ErrorLabelProperty = BindableProperty.Create(propertyName: "ErrorLabel", returnType: typeof(string), declaringType: typeof(FiniteMeasureSettingsCard), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

    public string ErrorLabel
    {
        get => (string)GetValue(ErrorLabelProperty);
        set => SetValue(ErrorLabelProperty, value);
    }

    public FiniteMeasureSettingsCard()
    {
        // Runs first because it creates HourEntry, MinutesEntry, SecondsEntry and
        // ErrorDurationLabel, which the bindings below use.
        InitializeComponent();

        // Each binding takes the card itself as source, so it works whatever BindingContext a
        // parent gives the card.
        HourEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("AreEnableEntry", source: this));
        MinutesEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("AreEnableEntry", source: this));
        SecondsEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("AreEnableEntry", source: this));

        HourEntry.SetBinding(Entry.TextProperty, new Binding("HoursValue", source: this));
        MinutesEntry.SetBinding(Entry.TextProperty, new Binding("MinutesValue", source: this));
        SecondsEntry.SetBinding(Entry.TextProperty, new Binding("SecondesValue", source: this));

        ErrorDurationLabel.SetBinding(Label.TextProperty, new Binding("ErrorLabel", source: this));
    }

    private void VerifyEntryValue_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Validation runs before blank entries are set to zero, so it sees the values as they were
        // before the resets below.
        MeasureSettingsPageViewModel.Instance.VerifyEntryValues();

        // An empty entry gives the text binding no integer to pass back, so its value would not
        // update; this makes a cleared field count as zero, e.g. clearing "45" in seconds leaves
        // SecondesValue at 0.
        if (string.IsNullOrEmpty(SecondsEntry.Text))
        {
            SecondesValue = 0;
        }

        if (string.IsNullOrEmpty(MinutesEntry.Text))
        {
            MinutesValue = 0;
        }

        if (string.IsNullOrEmpty(HourEntry.Text))
        {
            HoursValue = 0;
        }
    }
}
