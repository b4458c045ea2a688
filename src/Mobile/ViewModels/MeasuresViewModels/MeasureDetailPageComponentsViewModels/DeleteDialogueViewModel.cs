/*
 * Singleton behind the measure delete dialog. OpenDialog remembers the measure and shows the
 * dialog, and DeleteMeasure removes that measure from storage, reloads the measure list and pops
 * the current page.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureDetailComponents;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureDetailPageComponentsViewModels;

public class DeleteDialogueViewModel : BaseViewModel
{
    //Instance
    public static DeleteDialogueViewModel Instance { get; } = new DeleteDialogueViewModel();

    //Actual Measure
    private Measure ActualMeasure;
    
    //Delete Measure
    public void DeleteMeasure()
    {
        if (ActualMeasure is VeldeLiaMeasure)
        {
            ((VeldeLiaMeasure)ActualMeasure).Delete();
        }else if (ActualMeasure is OpenRadiationSerialMeasure)
        {
            // Child measures are looked up by the serial measure's Index before the parent is
            // deleted, and each is then deleted.
            var listOpenRadiationMeasure = new OpenRadiationMeasure().SelectBySerialMeasureId(ActualMeasure.Index);
            ((OpenRadiationSerialMeasure)ActualMeasure).Delete();
            foreach (OpenRadiationMeasure measure in listOpenRadiationMeasure)
            {
                measure.Delete();
            }
        }
        
        // Runs after either branch, and also when neither type matched and nothing was deleted.
        MeasurePageViewModel.Instance.GetMeasures(0);
        
        //Close Page
        Shell.Current.Navigation.PopAsync();
    }
    
    //Dialog
    public void OpenDialog(Measure measure)
    {
        ActualMeasure = measure;
        DeleteDialogue.Instance.IsOpen = true;
        DeleteDialogue.Instance.Show();
    }

    public void CloseDialog()
    {
        DeleteDialogue.Instance.IsOpen = false;
    }
}
