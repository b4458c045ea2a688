/*
 * Shows a Syncfusion popup for connecting a sensor, with its bindings and both buttons going
 * through the shared SensorConnexionDialogViewModel.Instance: cancel asks it to close, connect
 * awaits its sensor connection.
 */
using VeldeLia.Mobile.ViewModels.SensorsViewModels.SensorsComponentsViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectingComponents;

public partial class SensorConnexionDialog : SfPopup
{
    /// <summary>
    /// Built once at type initialization; the public constructor still allows other instances, all
    /// sharing that view model.
    /// </summary>
    public static SensorConnexionDialog Instance { get; } = new SensorConnexionDialog();

    public SensorConnexionDialog()
	{
		InitializeComponent();

		BindingContext = SensorConnexionDialogViewModel.Instance;
	}

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        SensorConnexionDialogViewModel.Instance.CloseDialog();
    }

    private async void ConnexionButton_Clicked(object sender, EventArgs e)
    {
        await SensorConnexionDialogViewModel.Instance.ConnectSensor();
    }
}
