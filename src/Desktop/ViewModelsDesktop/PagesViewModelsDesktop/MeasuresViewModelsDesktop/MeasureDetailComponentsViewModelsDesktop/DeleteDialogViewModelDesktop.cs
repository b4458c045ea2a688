/*
 * Remembers the measure passed to OpenDialog and, on confirmation, deletes it according to its
 * concrete type. It then reloads the list through
 * MeasuresPageViewModelDesktop.Instance.GetMeasures, puts a new MeasuresPageDesktop into
 * MainPageViewModelDesktop.Instance.View and closes the dialog.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureDetailsComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureDetailComponentsViewModelsDesktop;

public class DeleteDialogViewModelDesktop : BaseViewModel
{
    public static DeleteDialogViewModelDesktop Instance { get; } = new DeleteDialogViewModelDesktop();

    private Measure ActualMeasure;
    
    public void DeleteMeasure()
    {
        // Only VeldeLiaMeasure and OpenRadiationSerialMeasure are deleted. For a null measure or
        // any other type nothing is deleted, but the list is still reloaded and the dialog closed.
        if (ActualMeasure is VeldeLiaMeasure) ((VeldeLiaMeasure)ActualMeasure).Delete();
        else if (ActualMeasure is OpenRadiationSerialMeasure)
        {
            // The series' OpenRadiationMeasure rows are looked up by its Index before the series
            // itself is deleted, then each row is deleted in turn.
            List<OpenRadiationMeasure> open = new OpenRadiationMeasure().SelectBySerialMeasureId(ActualMeasure.Index);
            ((OpenRadiationSerialMeasure)ActualMeasure).Delete();
            foreach (var item in open)
            {
                item.Delete();
            }
        }
        
        MeasuresPageViewModelDesktop.Instance.GetMeasures();
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();

        CloseDialog();
    }
    
    public void OpenDialog(Measure measure)
    {
        ActualMeasure = measure;
        DeleteDialogDesktop.Instance.IsOpen = true;
        DeleteDialogDesktop.Instance.Show();
    }

    public void CloseDialog()
    {
        DeleteDialogDesktop.Instance.IsOpen = false;
    }
}
