/*
 * Singleton that opens and closes the latitude/longitude alert dialog for a serial measure,
 * keeping all state on the dialog's shared instance. Both OpenDialog overloads go through
 * SetPopupDatas, which marks the dialog open, shows it and hands it the measure. Each overload
 * then stores the caller's summary view model in its own dialog property: CosmicOnAir for one page
 * type, OpenRadiation for the other.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;

public class AlertLatitudeLongitudeDialogViewModelDesktop : BaseViewModel
{
    public static AlertLatitudeLongitudeDialogViewModelDesktop Instance { get; } = new AlertLatitudeLongitudeDialogViewModelDesktop();
    
    public void OpenDialog(OpenRadiationSerialMeasure measure, CosmicOnAirSummaryPageViewModelDesktop vm)
    {
        SetPopupDatas(measure);

        AlertLatitudeLongitudeDialogDesktop.Instance.CosmicOnAir = vm;
    }

    public void OpenDialog(OpenRadiationSerialMeasure measure, OpenRadiationSummaryPageViewModelDesktop vm)
    {
        SetPopupDatas(measure);

        AlertLatitudeLongitudeDialogDesktop.Instance.OpenRadiation = vm;


    }

    /// <summary>
    /// The measure is assigned only after Show(false) has been called, so the dialog is already
    /// shown when MeasureActual is set.
    /// </summary>
    private static void SetPopupDatas(OpenRadiationSerialMeasure measure)
    {
        AlertLatitudeLongitudeDialogDesktop.Instance.IsOpen = true;
        AlertLatitudeLongitudeDialogDesktop.Instance.Show(false);

        AlertLatitudeLongitudeDialogDesktop.Instance.MeasureActual = measure;
    }

    public void CloseDialog()
    {
        AlertLatitudeLongitudeDialogDesktop.Instance.IsOpen = false;
    }
}
