#if WINDOWS || MACCATALYST
using Syncfusion.Maui.Core;

namespace VeldeLia.Desktop.GlobalComponentsDesktop;

public partial class SimpleEntryDesktop : SfTextInputLayout
{
	public static readonly BindableProperty TextValueProperty =
		BindableProperty.Create(nameof(TextValue), typeof(string), typeof(SimpleEntryDesktop),
		default(string), BindingMode.TwoWay);
	public static readonly BindableProperty MaxLenghtProperty =
		BindableProperty.Create(nameof(MaxLenght), typeof(int), typeof(SimpleEntryDesktop),
		int.MaxValue, BindingMode.TwoWay);

	public string TextValue
	{
		set => SetValue(TextValueProperty, value);
		get => (string)GetValue(TextValueProperty);
	}
	public int MaxLenght
	{
		set => SetValue(MaxLenghtProperty, value);
		get => (int)GetValue(MaxLenghtProperty);
	}

	public SimpleEntryDesktop()
	{
		InitializeComponent();

		EntryInput.SetBinding(Entry.TextProperty, new Binding(nameof(TextValue), source: this));
		EntryInput.SetBinding(Entry.MaxLengthProperty, new Binding(nameof(MaxLenght), source: this));
	}
}
#endif
