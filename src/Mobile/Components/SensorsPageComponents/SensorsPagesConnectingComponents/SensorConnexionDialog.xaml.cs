/*
 * A Syncfusion popup for connecting a sensor; it binds to the shared
 * SensorConnexionDialogViewModel instance and hands its cancel and connect button clicks to that
 * view model.
 */
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.SensorsPageComponentsViewModels;

namespace VeldeLia.Mobile.Components.SensorsPageComponents.SensorsPagesConnectingComponents;

public partial class SensorConnexionDialog : Syncfusion.Maui.Popup.SfPopup
{
    #region Singleton
    public static SensorConnexionDialog Instance { get; } = new SensorConnexionDialog();
    #endregion
    public SensorConnexionDialog()
    {
        InitializeComponent();
        // Every instance of this dialog binds to the same view-model instance, so they all share
        // its state.
        BindingContext = SensorConnexionDialogViewModel.Instance;
    }

    private void CancelButton_Clicked(object sender, EventArgs e) => SensorConnexionDialogViewModel.Instance.CloseDialog();
    /// <summary>
    /// The handler awaits ConnectSensor, so the click returns to the UI before the connection
    /// attempt finishes.
    /// </summary>
    private async void ConnexionButton_Clicked(object sender, EventArgs e) => await SensorConnexionDialogViewModel.Instance.ConnectSensor();
}
