/*
 * Shows a card with a sensor's name, serial number, last connection text, an availability label
 * and colour, and a Bluetooth image. Callers set the card's bindable properties. The constructor
 * binds each named child element to one of those properties on the card itself, so a change to a
 * property updates the display directly. Tapping the card asks the shared sensors page view model
 * to connect the last connected sensor, and the handler passes none of the card's own values.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents
{
    public partial class LastSensorConnectedCard : Border
    {
        /// <summary>
        /// Each of the ten bindable properties here has a CLR wrapper below. Each is read by
        /// exactly one binding in the constructor, and each is registered with a null default
        /// value.
        /// </summary>
        public static readonly BindableProperty SensorNameProperty =
            BindableProperty.Create(nameof(SensorName), typeof(string), typeof(LastSensorConnectedCard), null);

        public static readonly BindableProperty SensorSerialNumberProperty =
            BindableProperty.Create(nameof(SensorSerialNumber), typeof(string), typeof(LastSensorConnectedCard), null);

        public static readonly BindableProperty LastConnexionProperty =
            BindableProperty.Create(nameof(LastConnexion), typeof(string), typeof(LastSensorConnectedCard), null);

        /// <summary>
        /// Drives the requested height of the sensor image through the binding set in the
        /// constructor.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(nameof(ImageHeight), typeof(int), typeof(LastSensorConnectedCard), null);

        public static readonly BindableProperty IsSerialNumberVisibleProperty =
            BindableProperty.Create(nameof(IsSerialNumberVisible), typeof(bool), typeof(LastSensorConnectedCard), null);

        /// <summary>
        /// Controls the visibility of the whole content flex layout, not a single label.
        /// </summary>
        public static readonly BindableProperty IsContentVisibleProperty =
            BindableProperty.Create(nameof(IsContentVisible), typeof(bool), typeof(LastSensorConnectedCard), null);

        public static readonly BindableProperty AvailabilityTextProperty =
            BindableProperty.Create(nameof(AvailabilityText), typeof(string), typeof(LastSensorConnectedCard), null);

        public static readonly BindableProperty AvailabilityTextColorProperty =
            BindableProperty.Create(nameof(AvailabilityTextColor), typeof(Color), typeof(LastSensorConnectedCard), null);

        /// <summary>
        /// Holds a string that the binding turns into the availability image's source.
        /// </summary>
        public static readonly BindableProperty BluetoothImageProperty =
            BindableProperty.Create(nameof(BluetoothImage), typeof(string), typeof(LastSensorConnectedCard), null);

        /// <summary>
        /// Shows or hides the informative label.
        /// </summary>
        public static readonly BindableProperty IsVisibleInformativeTextProperty =
            BindableProperty.Create(nameof(IsVisibleInformativeText), typeof(bool), typeof(LastSensorConnectedCard), null);

        public string SensorName
        {
            get => (string)GetValue(SensorNameProperty);
            set => SetValue(SensorNameProperty, value);
        }

        public string SensorSerialNumber
        {
            get => (string)GetValue(SensorSerialNumberProperty);
            set => SetValue(SensorSerialNumberProperty, value);
        }

        public string LastConnexion
        {
            get => (string)GetValue(LastConnexionProperty);
            set => SetValue(LastConnexionProperty, value);
        }

        public int ImageHeight
        {
            get => (int)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        public bool IsSerialNumberVisible
        {
            get => (bool)GetValue(IsSerialNumberVisibleProperty);
            set => SetValue(IsSerialNumberVisibleProperty, value);
        }

        public bool IsContentVisible
        {
            get => (bool)GetValue(IsContentVisibleProperty);
            set => SetValue(IsContentVisibleProperty, value);
        }

        public string AvailabilityText
        {
            get => (string)GetValue(AvailabilityTextProperty);
            set => SetValue(AvailabilityTextProperty, value);
        }

        public Color AvailabilityTextColor
        {
            get => (Color)GetValue(AvailabilityTextColorProperty);
            set => SetValue(AvailabilityTextColorProperty, value);
        }

        public string BluetoothImage
        {
            get => (string)GetValue(BluetoothImageProperty);
            set => SetValue(BluetoothImageProperty, value);
        }

        public bool IsVisibleInformativeText
        {
            get => (bool)GetValue(IsVisibleInformativeTextProperty);
            set => SetValue(IsVisibleInformativeTextProperty, value);
        }

        /// <summary>
        /// Builds the child elements first, then wires them to this card's properties.
        /// </summary>
        public LastSensorConnectedCard()
        {
            // Must run before the bindings below, because it creates the named child elements they
            // refer to.
            InitializeComponent();

            // Setting source to this makes each binding read the card's own properties and ignore
            // the BindingContext, so a page can bind its own data to the card's properties without
            // redirecting the children.
            SensorNameLabel.SetBinding(Label.TextProperty, new Binding("SensorName", source: this));
            SensorSerialNumberLabel.SetBinding(Label.TextProperty, new Binding("SensorSerialNumber", source: this));
            LastConnexionLabel.SetBinding(Label.TextProperty, new Binding("LastConnexion", source: this));
            // The serial number label gets two bindings, one for its text and one for whether it
            // is shown.
            SensorSerialNumberLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSerialNumberVisible", source: this));
            SensorImage.SetBinding(VisualElement.HeightRequestProperty, new Binding("ImageHeight", source: this));
            ContentFlexLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsContentVisible", source: this));
            AvailabilityLabel.SetBinding(Label.TextProperty, new Binding("AvailabilityText", source: this));
            AvailabilityLabel.SetBinding(Label.TextColorProperty, new Binding("AvailabilityTextColor", source: this));
            SensorAvailabilityImage.SetBinding(Image.SourceProperty, new Binding("BluetoothImage", source: this));
            LabelInformation.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleInformativeText", source: this));
        }

        /// <summary>
        /// The tap is forwarded with no arguments, so the sensor that gets connected depends only
        /// on state held by the shared view model.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
        {
            SensorsPageViewModel.Instance.ConnectLastSensorConnected();
        }
    }
}
