using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class OpenRadiationMeasureRunningDesktop
{
	// Classe qui gère l'écran affichant la mesure radiologique ouverte en cours
	
	// EnIt : constructeur de l'écran
	public OpenRadiationMeasureRunningDesktop()
	{
		InitializeComponent();
	}
	
	// EvIt : méthode appelée lorsque l'on clique sur le bouton Stop
	private void StopMeasureButton_OnClicked(object sender, EventArgs e)
	{
		// Stopping goes through the shared MeasuresPageViewModelDesktop instance; this view holds
		// no measure state of its own.
		MeasuresPageViewModelDesktop.Instance.StopOpenRadiationMeasure();
	}
}
