/*
 * Saves the current serial measure when the dialog is confirmed, routing it to one of two summary
 * page view models by its cosmic flag, then closes the dialog through its view model's shared
 * instance. The caller must set MeasureActual and the matching view model field before
 * confirmation.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
public partial class AlertLatitudeLongitudeDialogDesktop
{

	public static AlertLatitudeLongitudeDialogDesktop Instance { get; } = new AlertLatitudeLongitudeDialogDesktop();

	public Datas.Measures.OpenRadiationSerialMeasure MeasureActual;
	public CosmicOnAirSummaryPageViewModelDesktop CosmicOnAir;

	public OpenRadiationSummaryPageViewModelDesktop OpenRadiation;
	public AlertLatitudeLongitudeDialogDesktop()
    {
        this.InitializeComponent();
    }

    private void CancelButton_Clicked(object sender, System.EventArgs e)
    {
	    AlertLatitudeLongitudeDialogViewModelDesktop.Instance.CloseDialog();
    }
    private async void ValidButton_OnClicked(object sender, System.EventArgs e)
    {
		// A cosmic-on-air measure goes to CosmicOnAir; anything else goes to OpenRadiation.
		if (MeasureActual.IsCosmicOnAirMeasure)
		{
			await CosmicOnAir.SaveMeasure(MeasureActual);
		}
		else
		{
			await OpenRadiation.SaveMeasure(MeasureActual);
		}

	    // Closing waits for the save, so the dialog stays open if SaveMeasure throws.
	    AlertLatitudeLongitudeDialogViewModelDesktop.Instance.CloseDialog();
    }

}
