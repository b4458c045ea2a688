using VeldeLia.Desktop.ViewModels.PagesViewModels;

namespace VeldeLia.Desktop.Components.MeasureSettingsDesktopComponents;

public partial class OpenRadiationMeasureSettingsCardDesktop : MeasureSettingsCardDesktop
{
    public OpenRadiationMeasureSettingsCardDesktop()
    {
        InitializeComponent();
        BindingContext = MeasureSettingsDesktopViewModel.Instance;
    }

    private void SelectionCheckBoxTime_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
            MeasureSettingsDesktopViewModel.Instance.SetOpenRadiationMeasureTime();
        else MeasureSettingsDesktopViewModel.Instance.SetOpenRadiationMeasureCount();
    }

    private void SelectionCheckBoxCount_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        
        if (((CheckBox)sender).IsChecked)
            MeasureSettingsDesktopViewModel.Instance.SetOpenRadiationMeasureCount();
        else MeasureSettingsDesktopViewModel.Instance.SetOpenRadiationMeasureTime();
    }
}
