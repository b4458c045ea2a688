/*
 * A settings card whose time and count checkboxes choose between the two OpenRadiation measurement
 * modes on the shared settings view model.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSettingsComponents;

using ViewModels.MeasuresViewModels;

public partial class OpenRadiationMeasureSettingsCard : MeasureSettingsCard
{
	public OpenRadiationMeasureSettingsCard()
	{
		InitializeComponent();
		// Binding to the singleton means every card instance reads and writes the same settings
		// state.
		BindingContext = MeasureSettingsPageViewModel.Instance;
	}

	private void SelectionCheckBoxTime_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		// Unchecking one box selects the other mode, so the two handlers keep exactly one mode
		// set.
		if (TimeCheckbox.IsChecked)
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureTime();
		else
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureCount();
	}

	private void SelectionCheckBoxCount_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		if (CountCheckBox.IsChecked)
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureCount();
		else
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureTime();
	}
}
