/*
 * Card that binds to the shared measure-settings view model and turns its two checkboxes into a
 * choice between time-based and count-based OpenRadiation measurement.
 */
using VeldeLia.Mobile.ViewModels.PagesViewModels;

namespace VeldeLia.Mobile.Components.MeasureSettingsPageComponents;

public partial class OpenRadiationMeasureSettingsCard : MeasureSettingsCard
{
	public OpenRadiationMeasureSettingsCard()
	{
		InitializeComponent();
		// Every card binds to the same singleton, so a mode set here is what any reader of
		// Instance sees.
		BindingContext = MeasureSettingsPageViewModel.Instance;
	}

	#region Event

	private void SelectionCheckBoxTime_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
	{
		// Clearing this box picks count mode rather than leaving no mode chosen.
		if (((CheckBox)sender!).IsChecked)
		{
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureTime();
		}
		else
		{
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureCount();
		}
	}

	private void SelectionCheckBoxCount_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
	{
		// Mirrors the time handler with the modes swapped.
		if (((CheckBox)sender!).IsChecked)
		{
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureCount();
		}
		else
		{
			MeasureSettingsPageViewModel.Instance.SetOpenRadiationMeasureTime();
		}
	}

	#endregion
}
