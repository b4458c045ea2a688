using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.Components.MeasureDetailsPageDesktopComponents;
using VeldeLia.Desktop.Pages;
using VeldeLia.Desktop.Pages.MeasuresPages;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;

public class DeleteDialogDesktopViewModel : BaseViewModel
{
    public static DeleteDialogDesktopViewModel Instance { get; } = new DeleteDialogDesktopViewModel();

    private Measure ActualMeasure;
    
    public void DeleteMeasure()
    {
        if (ActualMeasure is VeldeLiaMeasure) ((VeldeLiaMeasure)ActualMeasure).Delete();
        else if (ActualMeasure is OpenRadiationSerialMeasure)
        {
            List<OpenRadiationMeasure> open = new OpenRadiationMeasure().SelectBySerialMeasureId(ActualMeasure.Index);
            ((OpenRadiationSerialMeasure)ActualMeasure).Delete();
            foreach (var item in open)
            {
                item.Delete();
            }
        }
        
        MeasuresPageDesktopViewModel.Instance.GetMeasures();
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();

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
