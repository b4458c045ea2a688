/*
 * Wraps an inner Entry in a text input layout and exposes its text and maximum length as bindable
 * properties, so pages bind to this control instead of the Entry.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Core;
using Syncfusion.Maui.Core;

namespace VeldeLia.Mobile.Views.GlobalComponents;

public partial class SimpleEntry : SfTextInputLayout
{
	public SimpleEntry()
	{
		InitializeComponent();

		// Runs after InitializeComponent, which creates EntryInput; source: this binds to this
		// control's properties rather than to its BindingContext.
		EntryInput.SetBinding(Entry.TextProperty, new Binding(nameof(TextValue), source: this));
		EntryInput.SetBinding(Entry.MaxLengthProperty, new Binding(nameof(MaxLenght), source: this));
	}

	public string TextValue
	{
		get => (string)GetValue(TextValueProperty);
		set => SetValue(TextValueProperty, value);
	}

	public static readonly BindableProperty TextValueProperty =
		BindableProperty.Create(
			"TextValue",
			typeof(string),
			typeof(SimpleEntry),
			default,
			BindingMode.TwoWay,
			propertyChanged: null
		);

	public int MaxLenght
	{
		get => (int)GetValue(MaxLenghtProperty);
		set => SetValue(MaxLenghtProperty, value);
	}
	/// <summary>
	/// Defaults to int.MaxValue, so length is unlimited unless a page sets it.
	/// </summary>
	public static readonly BindableProperty MaxLenghtProperty =
		BindableProperty.Create(
			"MaxLenght",
			typeof(int),
			typeof(SimpleEntry),
			int.MaxValue,
			BindingMode.TwoWay,
			propertyChanged: null
		);
}
