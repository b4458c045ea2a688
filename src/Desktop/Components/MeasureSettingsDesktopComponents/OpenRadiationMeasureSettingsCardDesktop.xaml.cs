/*
 * Code-behind for a settings card whose two checkboxes switch the shared settings view model
 * between time-based and count-based measuring; each handler picks its own mode when checked and
 * the other mode when unchecked.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.Components.MeasureSettingsDesktopComponents;

public partial class OpenRadiationMeasureSettingsCardDesktop : MeasureSettingsCardDesktop
{
    public OpenRadiationMeasureSettingsCardDesktop()
    {
        InitializeComponent();
        // Binding the shared singleton means the XAML bindings and both handlers act on the same
        // settings state.
        BindingContext = MeasureSettingsViewModelDesktop.Instance;
    }

    private void SelectionCheckBoxTime_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
            MeasureSettingsViewModelDesktop.Instance.SetOpenRadiationMeasureTime();
        else MeasureSettingsViewModelDesktop.Instance.SetOpenRadiationMeasureCount();
    }

    private void SelectionCheckBoxCount_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        
        if (((CheckBox)sender).IsChecked)
            MeasureSettingsViewModelDesktop.Instance.SetOpenRadiationMeasureCount();
        else MeasureSettingsViewModelDesktop.Instance.SetOpenRadiationMeasureTime();
    }
}
