using Microsoft.Maui.Layouts;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Components.MeasureSettingsDesktopComponents;

	public partial class FiniteMeasureSettingsCardDesktop : MeasureSettingsCardDesktop
	{
		// On créer un contract de liaison de données pour la propriété IsEnabled des entries
		public static readonly BindableProperty AreEnableEntryProperty =
			BindableProperty.Create(nameof(AreEnableEntry), typeof(bool), typeof(FiniteMeasureSettingsCardDesktop), null);

		// On créer un contract de liaison de données pour la propriété Text de HourEntry
		public static readonly BindableProperty HoursValueProperty =
			BindableProperty.Create(nameof(HoursValue), typeof(int), typeof(FiniteMeasureSettingsCardDesktop), null);

		// On créer un contract de liaison de données pour la propriété Text de MinutesEntry
		public static readonly BindableProperty MinutesValueProperty =
			BindableProperty.Create(nameof(MinutesValue), typeof(int), typeof(FiniteMeasureSettingsCardDesktop), null);

		// On créer un contract de liaison de données pour la propriété Text de SecondsEntry
		public static readonly BindableProperty SecondesValueProperty =
			BindableProperty.Create(nameof(SecondesValue), typeof(int), typeof(FiniteMeasureSettingsCardDesktop), null);

		// On créer un contract de liaison de données pour la propriété Text de ErrorLabel
		public static readonly BindableProperty ErrorLabelProperty =
			BindableProperty.Create(nameof(ErrorLabel), typeof(string), typeof(FiniteMeasureSettingsCardDesktop), null);

		/// <summary>
		/// The base constructor runs first and sets BindingContext to the view model. The bindings
		/// below name source: this so they read this card's own properties.
		/// </summary>
		public FiniteMeasureSettingsCardDesktop()
		{
			// Must run before the bindings, since it creates the entries and the error label they
			// target.
			InitializeComponent();

			// On relie chaque son IsEnabled à la propriété AreEnableEntry
			HourEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AreEnableEntry), source: this));
			// All three follow AreEnableEntry, so they are enabled and disabled together.
			MinutesEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AreEnableEntry), source: this));
			SecondsEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AreEnableEntry), source: this));

			// On relie chaque entry de saisie à leurs propriété de liaison leurs contrats de liaison pour récupérer les valeurs saisies
			HourEntryValue.SetBinding(Entry.TextProperty, new Binding(nameof(HoursValue), source: this));
			// Text is a string and these properties are ints, so the binding converts between
			// them.
			MinutesEntryValue.SetBinding(Entry.TextProperty, new Binding(nameof(MinutesValue), source: this));
			SecondsEntryValue.SetBinding(Entry.TextProperty, new Binding(nameof(SecondesValue), source: this));

			// On relie le label de retour d'erreur à sa propriété de liaison
			ErrorDurationLabel.SetBinding(Label.TextProperty, new Binding(nameof(ErrorLabel), source: this));
		}

		// Events
		private void VerifyEntryValue_TextChanged(object sender, TextChangedEventArgs e)
		{
			// On lance la méthode de vérification de contenu
			MeasureSettingsViewModelDesktop.Instance.VerifyEntryValues();
		}

		// Properties
		public bool AreEnableEntry { get => (bool)GetValue(AreEnableEntryProperty); set => SetValue(AreEnableEntryProperty, value); }

		public int HoursValue { get => (int)GetValue(HoursValueProperty); set => SetValue(HoursValueProperty, value); }

		public int MinutesValue { get => (int)GetValue(MinutesValueProperty); set => SetValue(MinutesValueProperty, value); }

		public int SecondesValue { get => (int)GetValue(SecondesValueProperty); set => SetValue(SecondesValueProperty, value); }

		/// <summary>
		/// Text shown by ErrorDurationLabel.
		/// </summary>
		public string ErrorLabel { get => (string)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }
	}
