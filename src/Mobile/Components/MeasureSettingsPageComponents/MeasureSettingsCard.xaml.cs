/*
 * Provides a card whose title, icon visibility and inner content are set through three bindable
 * properties. The constructor binds named child controls to those properties with the card itself
 * as the source, because its BindingContext is the shared page view model instance, and a binding
 * without a source would resolve its path against that view model instead.
 */
using VeldeLia.Mobile.ViewModels.PagesViewModels;

namespace VeldeLia.Mobile.Components.MeasureSettingsPageComponents
{
    public partial class MeasureSettingsCard : Frame
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(MeasureSettingsCard),
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsVisibleIconProperty = BindableProperty.Create(nameof(IsVisibleIcon), typeof(bool), typeof(MeasureSettingsCard),
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Registered under the name ContentCard, so bindings by that name and the ContentCard
        /// accessors both reach this property despite the field's own name.
        /// </summary>
        public static readonly BindableProperty FlexLayoutProperty = BindableProperty.Create(nameof(ContentCard), typeof(View), typeof(MeasureSettingsCard),
            defaultBindingMode: BindingMode.OneWay);

        public MeasureSettingsCard()
        {
            // Creates TitleLabel, SelectedIcon and CustomContentCard, so it must run before the
            // bindings below use them.
            InitializeComponent();
            BindingContext = MeasureSettingsPageViewModel.Instance;
            TitleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            SelectedIcon.SetBinding(IsVisibleProperty, new Binding("IsVisibleIcon", source: this));
            CustomContentCard.SetBinding(ContentView.ContentProperty, new Binding(nameof(ContentCard), source: this));
        }
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
        public bool IsVisibleIcon
        {
            get => (bool)GetValue(IsVisibleIconProperty);
            set => SetValue(IsVisibleIconProperty, value);
        }
        public View ContentCard
        {
            get => (View)GetValue(FlexLayoutProperty);
            set => SetValue(FlexLayoutProperty, value);
        }
    }
}
