/*
 * Code-behind for a delete dialog whose Cancel and Delete handlers only forward to the shared
 * dialog view model, which closes the dialog or deletes the measure.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureDetailComponentsViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureDetailsComponentsDesktop;

public partial class DeleteDialogDesktop
{
    /// <summary>
    /// One shared instance, created when the type is initialized.
    /// </summary>
    public static DeleteDialogDesktop Instance { get; } = new DeleteDialogDesktop();

    public DeleteDialogDesktop()
    {
        InitializeComponent();
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogViewModelDesktop.Instance.CloseDialog();
    }

    private void DeleteButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogViewModelDesktop.Instance.DeleteMeasure();
    }
}
