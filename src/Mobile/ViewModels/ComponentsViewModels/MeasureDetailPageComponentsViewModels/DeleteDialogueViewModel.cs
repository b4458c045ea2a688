/*
 * Drives a measure's delete-confirmation dialog through a shared singleton. OpenDialog stores the
 * target measure and shows the dialog, and CloseDialog only hides it. DeleteMeasure removes the
 * stored measure. Other Measure subtypes are not deleted, but the list refresh and page pop still
 * run.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.Measures.Raw;
using VeldeLia.Datas.RIUMs;
using VeldeLia.Mobile.Components.MeasureDetailPageComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Mobile.Views.MeasurePageViews;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels
{
    public class DeleteDialogueViewModel : BaseViewModel
    {

        public static DeleteDialogueViewModel Instance { get; } = new DeleteDialogueViewModel();

        private Measure ActualMeasure;

        /// <summary>
        /// Requires OpenDialog to have run first, since ActualMeasure is only set there. A VeldeLia
        /// measure is deleted alone, while a serial OpenRadiation group also takes its child
        /// measures.
        /// </summary>
        public void DeleteMeasure()
        {
            if (ActualMeasure is VeldeLiaMeasure apTestMeasure)
            {
                apTestMeasure.Delete();
            }
            else if (ActualMeasure is OpenRadiationSerialMeasure openRadiationGroup)
            {
                // Children are looked up by the group's index before the group row is deleted,
                // then each child is deleted in turn.
                var listMeasure = new OpenRadiationMeasure().SelectBySerialMeasureId(ActualMeasure.Index);
                openRadiationGroup.Delete();

                foreach (var measure in listMeasure)
                {
                    measure.Delete();
                }
            }


            // PopAsync is not awaited, so this method returns before navigation finishes.
            MeasurePageViewModel.Instance.GetMeasures(0);
            Shell.Current.Navigation.PopAsync();
        }

        public void OpenDialog(Measure measure)
        {
            ActualMeasure = measure;
            DeleteDialogue.Instance.IsOpen = true;
            DeleteDialogue.Instance.Show(false);
        }

        public void CloseDialog()
        {
            DeleteDialogue.Instance.IsOpen = false;
        }
    }
}
