/*
 * Popup whose cancel and delete button handlers hold no state of their own and forward to
 * CloseDialog and DeleteMeasure on the shared DeleteDialogueViewModel.Instance; the popup is
 * exposed as one static instance.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureDetailPageComponentsViewModels;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureDetailComponents;

public partial class DeleteDialogue : SfPopup
{
    /// <summary>
    /// Built once when the type is first used; the constructor stays public, so further separate
    /// popups can still be created.
    /// </summary>
    public static DeleteDialogue Instance { get; } = new();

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
