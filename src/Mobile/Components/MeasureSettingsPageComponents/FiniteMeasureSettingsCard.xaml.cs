/*
 * A settings card that lets the user enter a duration as hours, minutes and seconds and shows an
 * error text beside it. Each value is a two-way bindable property, so a page can bind its own
 * state to the card. The constructor links the inner entries and label to these properties. Each
 * text change calls the shared page view model's check of all entry values.
 */
using VeldeLia.Mobile.ViewModels.PagesViewModels;

namespace VeldeLia.Mobile.Components.MeasureSettingsPageComponents;

public partial class FiniteMeasureSettingsCard : MeasureSettingsCard
{
    #region property
    /// <summary>
    /// Drives whether the three duration entries accept input. The constructor binds each entry's
    /// IsEnabled to this property.
    /// </summary>
    public bool AreEnableEntry
    {
        get => (bool)GetValue(AreEnableEntryProperty);
        set => SetValue(AreEnableEntryProperty, value);
    }

    public int HoursValue
    {
        get => (int)GetValue(HoursValueProperty);
        set => SetValue(HoursValueProperty, value);
    }

    public int MinutesValue
    {
        get => (int)GetValue(MinutesValueProperty);
        set => SetValue(MinutesValueProperty, value);
    }

    public int SecondesValue
    {
        get => (int)GetValue(SecondesValueProperty);
        set => SetValue(SecondesValueProperty, value);
    }

    public string ErrorLabel
    {
        get => (string)GetValue(ErrorLabelProperty);
        set => SetValue(ErrorLabelProperty, value);
    }

    #region Bindables properties
    /// <summary>
    /// BindableProperty for <see cref="AreEnableEntry"/>
    /// </summary>
    public static readonly BindableProperty AreEnableEntryProperty =
        BindableProperty.Create(nameof(AreEnableEntry), typeof(bool), typeof(FiniteMeasureSettingsCard), defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// BindableProperty for <see cref="HoursValue"/>
    /// </summary>
    public static readonly BindableProperty HoursValueProperty =
        BindableProperty.Create(nameof(HoursValue), typeof(int), typeof(FiniteMeasureSettingsCard), defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// BindableProperty for <see cref="MinutesValue"/>
    /// </summary>
    public static readonly BindableProperty MinutesValueProperty =
        BindableProperty.Create(nameof(MinutesValue), typeof(int), typeof(FiniteMeasureSettingsCard), defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// BindableProperty for <see cref="SecondesValue"/>
    /// </summary>
    public static readonly BindableProperty SecondesValueProperty =
        BindableProperty.Create(nameof(SecondesValue), typeof(int), typeof(FiniteMeasureSettingsCard), defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// BindableProperty for <see cref="ErrorLabel"/>
    /// </summary>
    public static readonly BindableProperty ErrorLabelProperty =
        BindableProperty.Create(nameof(ErrorLabel), typeof(string), typeof(FiniteMeasureSettingsCard), defaultBindingMode: BindingMode.TwoWay);
    #endregion Bindables property
    #endregion property

    /// <summary>
    /// InitializeComponent must run first, because it creates the named child elements that the
    /// bindings below attach to.
    /// </summary>
    public FiniteMeasureSettingsCard()
    {
        InitializeComponent();

        // Each binding uses `source: this`, so it reads the card's own properties rather than
        // whatever BindingContext the card inherits.
        HourEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AreEnableEntry), source: this));
        MinutesEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AreEnableEntry), source: this));
        SecondsEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AreEnableEntry), source: this));

        // Entry.Text is a string while these properties are int, so the binding converts between
        // the two. Because Entry.Text binds two-way by default, typed text flows back into the int
        // properties.
        HourEntryValue.SetBinding(Entry.TextProperty, new Binding(nameof(HoursValue), source: this));
        MinutesEntryValue.SetBinding(Entry.TextProperty, new Binding(nameof(MinutesValue), source: this));
        SecondsEntryValue.SetBinding(Entry.TextProperty, new Binding(nameof(SecondesValue), source: this));

        ErrorDurationLabel.SetBinding(Label.TextProperty, new Binding(nameof(ErrorLabel), source: this));
    }


    #region events
    /// <summary>
    /// Ignores the sender and event data and re-checks every entry through the page view model's
    /// single shared instance.
    /// </summary>
    private void VerifyEntryValue_TextChanged(object sender, TextChangedEventArgs e)
        => MeasureSettingsPageViewModel.Instance.VerifyEntryValues();

    #endregion events
}
