/*
 * Backs a card view for the last sensor that was connected, showing its name, serial number and
 * last connection text, plus an availability label, an availability image and an information
 * label. Each shown value is a bindable property on the card, so a host page can bind to it or set
 * it. The constructor links the named XAML elements to those properties. InitializeComponent must
 * run first, because the named elements are null until it builds them.
 */
namespace VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop.SensorsNotConnectedComponentsDesktop;

public partial class LastSensorConnectedCardDesktop
{
	public LastSensorConnectedCardDesktop()
	{
		InitializeComponent();
		// Each binding uses source: this, so it reads the card's own properties and not the
		// BindingContext the host gives the card. Setting SensorName on the card therefore updates
		// SensorNameLabel at once, whatever the card's BindingContext is.
		SensorNameLabel.SetBinding(Label.TextProperty, new Binding(nameof(SensorName), source: this));
		SensorSerialNumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(SensorSerialNumber), source: this));
		LastConnexionLabel.SetBinding(Label.TextProperty, new Binding(nameof(LastConnexion), source: this));
		// IsContentVisible and IsVisibleInformativeText show or hide whole elements, the flex
		// layout and the information label, rather than setting any text.
		ContentFlexLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(IsContentVisible), source: this));
		AvailabilityLabel.SetBinding(Label.TextProperty, new Binding(nameof(AvailabilityText), source: this));
		// The availability label takes its text and its color from two separate properties, so
		// setting one leaves the other as it was.
		AvailabilityLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(AvailabilityTextColor), source: this));
		SensorAvailabilityImage.SetBinding(Image.SourceProperty, new Binding(nameof(BluetoothImage), source: this));
		LabelInformation.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(IsVisibleInformativeText), source: this));
	}

	private void ConnectToLastSensorConnected_OnTapped(object sender, TappedEventArgs e)
	{
	}

	/// <summary>
	/// Every property here registers TwoWay as its default binding mode. A host binding that names
	/// no mode will therefore also write the card's values back to its source.
	/// </summary>
	public static readonly BindableProperty SensorNameProperty =
		BindableProperty.Create(nameof(SensorName), typeof(string), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	/// <summary>
	/// The property wrappers only call GetValue and SetValue. Values set from code and values set
	/// by bindings go through the same bindable store and raise the same change notifications.
	/// </summary>
	public string SensorName
	{
		get => (string)GetValue(SensorNameProperty);
		set => SetValue(SensorNameProperty, value);
	}

	public static readonly BindableProperty SensorSerialNumberProperty =
		BindableProperty.Create(nameof(SensorSerialNumber), typeof(string), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public string SensorSerialNumber
	{
		get => (string)GetValue(SensorSerialNumberProperty);
		set => SetValue(SensorSerialNumberProperty, value);
	}

	public static readonly BindableProperty LastConnexionProperty =
		BindableProperty.Create(nameof(LastConnexion), typeof(string), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public string LastConnexion
	{
		get => (string)GetValue(LastConnexionProperty);
		set => SetValue(LastConnexionProperty, value);
	}

	/// <summary>
	/// Unlike most properties here, ImageHeight and IsSerialNumberVisible are not bound to any
	/// element in the constructor.
	/// </summary>
	public static readonly BindableProperty ImageHeightProperty =
		BindableProperty.Create(nameof(ImageHeight), typeof(int), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public int ImageHeight
	{
		get => (int)GetValue(ImageHeightProperty);
		set => SetValue(ImageHeightProperty, value);
	}

	public static readonly BindableProperty IsSerialNumberVisibleProperty =
		BindableProperty.Create(nameof(IsSerialNumberVisible), typeof(bool), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public bool IsSerialNumberVisible
	{
		get => (bool)GetValue(IsSerialNumberVisibleProperty);
		set => SetValue(IsSerialNumberVisibleProperty, value);
	}

	public static readonly BindableProperty IsContentVisibleProperty =
		BindableProperty.Create(nameof(IsContentVisible), typeof(bool), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public bool IsContentVisible
	{
		get => (bool)GetValue(IsContentVisibleProperty);
		set => SetValue(IsContentVisibleProperty, value);
	}

	public static readonly BindableProperty AvailabilityTextProperty =
		BindableProperty.Create(nameof(AvailabilityText), typeof(string), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public string AvailabilityText
	{
		get => (string)GetValue(AvailabilityTextProperty);
		set => SetValue(AvailabilityTextProperty, value);
	}

	public static readonly BindableProperty AvailabilityTextColorProperty =
		BindableProperty.Create(nameof(AvailabilityTextColor), typeof(Color), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public Color AvailabilityTextColor
	{
		get => (Color)GetValue(AvailabilityTextColorProperty);
		set => SetValue(AvailabilityTextColorProperty, value);
	}

	public static readonly BindableProperty BluetoothImageProperty =
		BindableProperty.Create(nameof(BluetoothImage), typeof(string), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public string BluetoothImage
	{
		get => (string)GetValue(BluetoothImageProperty);
		set => SetValue(BluetoothImageProperty, value);
	}

	/// <summary>
	/// This property drives the visibility of LabelInformation through the binding made in the
	/// constructor.
	/// </summary>
	public static readonly BindableProperty IsVisibleInformativeTextProperty =
		BindableProperty.Create(nameof(IsVisibleInformativeText), typeof(bool), typeof(LastSensorConnectedCardDesktop), null, BindingMode.TwoWay);

	public bool IsVisibleInformativeText
	{
		get => (bool)GetValue(IsVisibleInformativeTextProperty);
		set => SetValue(IsVisibleInformativeTextProperty, value);
	}
}
