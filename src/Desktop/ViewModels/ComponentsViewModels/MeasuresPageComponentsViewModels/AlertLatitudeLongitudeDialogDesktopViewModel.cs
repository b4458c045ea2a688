/*
 * Singleton view model that opens and closes the desktop latitude/longitude alert dialog for a
 * serial measure. Both OpenDialog overloads call SetPopupDatas to mark the dialog open, show it
 * and hand it the measure. Each then stores the calling summary page view model in the dialog
 * property for that view model's type and leaves the other property untouched. CloseDialog only
 * clears IsOpen.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.Components.MeasurePageDesktopComponents;
using VeldeLia.Desktop.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;

namespace VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;

public class AlertLatitudeLongitudeDialogDesktopViewModel : VeldeLia.Mobile.ViewModels.BaseViewModel
{
    public void OpenDialog(OpenRadiationSerialMeasure measure,
        CosmicOnAirSummaryPageDesktopViewModel vm)
    {
        SetPopupDatas(measure);
        AlertLatitudeLongitudeDialogDesktop.Instance.CosmicOnAirViewModel = vm;
    }
    
    public void OpenDialog(OpenRadiationSerialMeasure measure,
        OpenRadiationSummaryPageDesktopViewModel vm)
    {
        SetPopupDatas(measure);
        AlertLatitudeLongitudeDialogDesktop.Instance.OpenRadiationViewModel = vm;
    }
    
    private static void SetPopupDatas(OpenRadiationSerialMeasure measure)
    {
        AlertLatitudeLongitudeDialogDesktop.Instance.IsOpen = true;
        AlertLatitudeLongitudeDialogDesktop.Instance.Show();
        AlertLatitudeLongitudeDialogDesktop.Instance.MeasureActual = measure;
    }
    
    public void CloseDialog()
    {
        AlertLatitudeLongitudeDialogDesktop.Instance.IsOpen = false;
    }
    
    public static AlertLatitudeLongitudeDialogDesktopViewModel Instance { get; } = new AlertLatitudeLongitudeDialogDesktopViewModel();
}
