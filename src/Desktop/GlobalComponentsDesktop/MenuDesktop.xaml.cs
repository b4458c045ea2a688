#if WINDOWS || MACCATALYST
namespace VeldeLia.Desktop.GlobalComponentsDesktop;

public partial class MenuDesktop : StackLayout
{
	public static readonly BindableProperty TextButtonProperty = BindableProperty.Create(nameof(TextButton), typeof(string), typeof(MenuDesktop),
		null, BindingMode.TwoWay);
	public static readonly BindableProperty ButtonImageSourceProperty = BindableProperty.Create(nameof(ButtonImageSource), typeof(string), typeof(MenuDesktop),
		null, BindingMode.TwoWay);

	public string TextButton
	{
		set { SetValue(TextButtonProperty, value); }
		get { return (string)GetValue(TextButtonProperty); }
	}

	public string ButtonImageSource
	{
		set { SetValue(ButtonImageSourceProperty, value); }
		get { return (string)GetValue(ButtonImageSourceProperty); }
	}

	public MenuDesktop()
	{
		InitializeComponent();

		ButtonTitle.SetBinding(Label.TextProperty, new Binding(nameof(TextButton), BindingMode.Default,
			source: this));

		ButtonImage.SetBinding(Microsoft.Maui.Controls.Image.SourceProperty, new Binding(nameof(ButtonImageSource), BindingMode.Default,
			source: this));
	}

	public void ActivateButton()
	{
		ButtonTitle.TextColor = (Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"];

		if (ButtonImage.Source.ToString() == "File: menu_capteur_desktop.png" || ButtonImage.Source.ToString() == "File: menu_capteur_desktop_selected.png")
		{
			ButtonImage.Source = "menu_capteur_desktop_selected.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_mesures_desktop.png" || ButtonImage.Source.ToString() == "File: menu_mesures_desktop_selected.png")
		{
			ButtonImage.Source = "menu_mesures_desktop_selected.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_carte.png" || ButtonImage.Source.ToString() == "File: menu_carte_selected.png")
		{
			ButtonImage.Source = "menu_carte_selected.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_graphes_desktop.png" || ButtonImage.Source.ToString() == "File: menu_graphes_desktop_selected.png")
		{
			ButtonImage.Source = "menu_graphes_desktop_selected.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_parametres_desktop.png" || ButtonImage.Source.ToString() == "File: menu_parametres_desktop_selected.png")
		{
			ButtonImage.Source = "menu_parametres_desktop_selected.png";
		}
	}

	public void DisableButton()
	{
		ButtonTitle.TextColor = (Color)Application.Current.Resources.MergedDictionaries.First()["DarkGray100"];

		if (ButtonImage.Source.ToString() == "File: menu_capteur_desktop.png" || ButtonImage.Source.ToString() == "File: menu_capteur_desktop_selected.png")
		{
			ButtonImage.Source = "menu_capteur_desktop.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_mesures_desktop.png" || ButtonImage.Source.ToString() == "File: menu_mesures_desktop_selected.png")
		{
			ButtonImage.Source = "menu_mesures_desktop.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_carte.png" || ButtonImage.Source.ToString() == "File: menu_carte_selected.png")
		{
			ButtonImage.Source = "menu_carte.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_graphes_desktop.png" || ButtonImage.Source.ToString() == "File: menu_graphes_desktop_selected.png")
		{
			ButtonImage.Source = "menu_graphes_desktop.png";
		}

		if (ButtonImage.Source.ToString() == "File: menu_parametres_desktop.png" || ButtonImage.Source.ToString() == "File: menu_parametres_desktop_selected.png")
		{
			ButtonImage.Source = "menu_parametres_desktop.png";
		}
	}
}
#endif
