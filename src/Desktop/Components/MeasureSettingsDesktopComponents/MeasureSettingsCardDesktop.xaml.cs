using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.Components.MeasureSettingsDesktopComponents
{
    /// <summary>
    /// A card with a title, a selection icon and custom content, used in the desktop settings window.
    /// </summary>
  public partial class MeasureSettingsCardDesktop:Frame
  {
    /// <summary>
    /// Using flexlayout to Implement MeasureSettingsCardDesktop.xaml page which is Defines the settings available in settings window in desktop application
    /// </summary>
    /// <value>
    /// The measure settings card desktop.
    /// </value>
    public MeasureSettingsCardDesktop()
    {
      // Creates TitleLabel, SelectedIcon and CustomContentCard, which the bindings below need.
      InitializeComponent();
      // Every card shares the one view model, and child views inherit this BindingContext.
      BindingContext = MeasureSettingsViewModelDesktop.Instance;
       
      // With source: this, these bindings read the card's own properties rather than the view
      // model set just above.
      TitleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
      SelectedIcon.SetBinding(IsVisibleProperty, new Binding("IsVisibleIcon", source: this));
      // The path is the property name ContentCard, though its BindableProperty field is
      // FlexLayoutProperty.
      CustomContentCard.SetBinding(ContentView.ContentProperty, new Binding("ContentCard", source: this)); 
    }
    /// <summary>
    /// The title property
    /// </summary>
    public static readonly BindableProperty TitleProperty =
    BindableProperty.Create(nameof(Title), typeof(string), typeof(MeasureSettingsCardDesktop), defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// Gets or sets the title shown on the card.
    /// </summary>
    public string Title
    {
      // Title and IsVisibleIcon are registered with TwoWay as their default binding mode.
      get => (string)GetValue(TitleProperty);
      set => SetValue(TitleProperty, value);
    }

    /// <summary>
    /// The is visible icon property
    /// </summary>
    public static readonly BindableProperty IsVisibleIconProperty =
        BindableProperty.Create(nameof(IsVisibleIcon), typeof(bool), typeof(MeasureSettingsCardDesktop), defaultBindingMode: BindingMode.TwoWay);
    /// <summary>
    /// Gets or sets whether the selection icon is visible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [CheckIconVisibility]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleIcon
    {
      get => (bool)GetValue(IsVisibleIconProperty);
      set => SetValue(IsVisibleIconProperty, value);
    }
    /// <summary>
    /// The flex layout property
    /// </summary>
    public static readonly BindableProperty FlexLayoutProperty =
          BindableProperty.Create(nameof(ContentCard), typeof(View), typeof(MeasureSettingsCardDesktop));

    /// <summary>
    /// The content shown below the card title.
    /// </summary>
    /// <value>
    /// The content card.
    /// </value>
    public View ContentCard
    {
      // The backing property is FlexLayoutProperty, registered under the name ContentCard.
      get => (View)GetValue(FlexLayoutProperty);
      set => SetValue(FlexLayoutProperty, value);
    }
  }
}
