/*
 * A popup dialog whose two button handlers hold no logic of their own and just call CloseDialog or
 * DeleteMeasure on the view model's shared instance.
 */
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace VeldeLia.Desktop.Components.MeasureDetailsPageDesktopComponents;

public partial class DeleteDialogDesktop : Syncfusion.Maui.Popup.SfPopup{
	
    /// <summary>
    /// Shared popup instance, built once during type initialization.
    /// </summary>
    public static DeleteDialogDesktop Instance { get; } = new DeleteDialogDesktop();

	public DeleteDialogDesktop()
	{
		InitializeComponent();
	}

    private void CancelButton_Clicked(Object sender, System.EventArgs e){
        DeleteDialogDesktopViewModel.Instance.CloseDialog();
    }

    private void DeleteButton_Clicked(Object sender, System.EventArgs e){
        DeleteDialogDesktopViewModel.Instance.DeleteMeasure();
    }
}
