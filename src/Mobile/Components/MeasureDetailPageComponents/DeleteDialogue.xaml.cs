/*
 * A popup whose cancel and delete buttons hand off to the shared DeleteDialogueViewModel instance,
 * which does the closing and deleting.
 */
using Syncfusion.Maui.Popup;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;

namespace VeldeLia.Mobile.Components.MeasureDetailPageComponents;

public partial class DeleteDialogue : SfPopup
{
    /// <summary>
    /// Built once on first use of the type; the public constructor still lets other instances
    /// exist.
    /// </summary>
    public static DeleteDialogue Instance { get; } = new DeleteDialogue();

    public DeleteDialogue()
    {
        InitializeComponent();
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogueViewModel.Instance.CloseDialog();
    }

    private void DeleteButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogueViewModel.Instance.DeleteMeasure();
    }
}
