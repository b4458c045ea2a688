/*
 * A Syncfusion popup that routes its bindings and both button handlers to the shared
 * ConnexionDialogViewModelDesktop.Instance: Cancel calls CloseDialog and the connect button calls
 * ConnectSensor.
 */
using VeldeLia.Desktop.ViewModelsDesktop.ComponentsViewModelsDesktop.SensorsComponentsViewModelsDesktop;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop;

public partial class ConnexionDialogDesktop : SfPopup
{
    public ConnexionDialogDesktop()
    {
        InitializeComponent();
        // Binding to the shared instance means the popup shows the same state the view model holds
        // elsewhere.
        BindingContext = ConnexionDialogViewModelDesktop.Instance;
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        ConnexionDialogViewModelDesktop.Instance.CloseDialog();
    }

    private void ConnexionButton_Clicked(object sender, EventArgs e)
    {
        ConnexionDialogViewModelDesktop.Instance.ConnectSensor();
    }

    /// <summary>
    /// Built once, during type initialization, so every caller gets the same popup.
    /// </summary>
    public static ConnexionDialogDesktop Instance { get; } = new ConnexionDialogDesktop();
}
