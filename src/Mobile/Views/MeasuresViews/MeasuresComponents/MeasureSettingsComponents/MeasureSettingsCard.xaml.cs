/*
 * A card view exposes a title and an icon-visibility flag as bindable properties, and pushes them
 * into a label and an icon defined in its XAML. The constructor loads the XAML, then uses the
 * shared settings view model as the card's binding context.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSettingsComponents;

public partial class MeasureSettingsCard : StackLayout
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(
        nameof(Title),
        typeof(string),
        typeof(MeasureSettingsCard),
        defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty IsVisibleIconProperty = BindableProperty.Create(
        nameof(IsVisibleIcon),
        typeof(bool),
        typeof(MeasureSettingsCard),
        defaultBindingMode: BindingMode.TwoWay);
    public string Title
    {
        get { return (string)GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }
    public bool IsVisibleIcon
    {
        get { return (bool)GetValue(IsVisibleIconProperty); }
        set { SetValue(IsVisibleIconProperty, value); }
    }


    public MeasureSettingsCard()
    {
        // Must run first, because the two named elements bound below are created here.
        InitializeComponent();
        BindingContext = MeasureSettingsPageViewModel.Instance;
        // Setting source to this keeps these bindings on the card's own properties rather than on
        // the view model set as the binding context.
        TitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        SelectedIcon.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisibleIcon), source: this));
    }

}
