/*
 * Popup that confirms saving a measure: on confirm it sends MeasureActual to one of two summary
 * view models, depending on IsCosmicOnAirMeasure, then closes through the dialog view model
 * singleton. Callers must set MeasureActual and the matching view-model field before the confirm
 * button is pressed. The static Instance gives one shared popup.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.Components.MeasurePageDesktopComponents;
public partial class AlertLatitudeLongitudeDialogDesktop : SfPopup {
    public OpenRadiationSerialMeasure MeasureActual; 
    public CosmicOnAirSummaryPageDesktopViewModel CosmicOnAirViewModel;
    public OpenRadiationSummaryPageDesktopViewModel OpenRadiationViewModel;
    public static AlertLatitudeLongitudeDialogDesktop Instance { get; } = new ();
        
    public AlertLatitudeLongitudeDialogDesktop () {
        InitializeComponent ();
    }

    private void CancelButton_Clicked (object sender, EventArgs e) {
        AlertLatitudeLongitudeDialogDesktopViewModel.Instance.CloseDialog();
    }

    private async void ValidButton_OnClicked (object sender, EventArgs e) {
        if (MeasureActual.IsCosmicOnAirMeasure) {
            await CosmicOnAirViewModel.SaveMeasure(MeasureActual);
        }
        else {
            await OpenRadiationViewModel.SaveMeasure(MeasureActual);
        }
        // The dialog closes only after the awaited save finishes; if the save throws, this line is
        // not reached.
        AlertLatitudeLongitudeDialogDesktopViewModel.Instance.CloseDialog();
    }
}
