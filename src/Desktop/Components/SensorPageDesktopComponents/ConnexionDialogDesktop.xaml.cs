/*
 * Code-behind for a dialog that binds to the shared view model instance and forwards its cancel
 * and connect button clicks to that view model.
 */
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.SensorPageComponentsViewModels;

namespace VeldeLia.Desktop.Components.SensorPageDesktopComponents;

public partial class ConnexionDialogDesktop
{
    public static ConnexionDialogDesktop Instance { get; } = new ConnexionDialogDesktop();

    public ConnexionDialogDesktop()
    {
        InitializeComponent();
        // Every dialog copy binds to the same view-model singleton, so they all share its state.
        BindingContext = ConnexionDialogDesktopViewModel.Instance;
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        ConnexionDialogDesktopViewModel.Instance.CloseDialog();
    }

    private void ConnexionButton_Clicked(object sender, EventArgs e)
    {
        ConnexionDialogDesktopViewModel.Instance.ConnectSensor();
    }
}
