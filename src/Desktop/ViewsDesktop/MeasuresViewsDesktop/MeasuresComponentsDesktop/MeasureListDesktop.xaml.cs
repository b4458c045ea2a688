/*
 * Handles taps on the list of measures. Outside selection mode, a tap opens a details page chosen
 * by the measure's concrete type. During selection mode, the tap is handed to the shared measures
 * page view model.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.VeldeLiaMeasuresViewsDesktop;
using Syncfusion.Maui.ListView;
using ItemTappedEventArgs = Syncfusion.Maui.ListView.ItemTappedEventArgs;
using SelectionMode = Syncfusion.Maui.ListView.SelectionMode;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class MeasureListDesktop : SfListView
{
    public MeasureListDesktop()
    {
        InitializeComponent();
    }

    private void MeasureList_OnItemTapped(object sender, ItemTappedEventArgs e)
    {
        // The cast throws if the tapped item is not a Measure.
        var item = (Measure)e.DataItem;
        
        //SeSelecciona la medida
        if (!MeasuresPageViewModelDesktop.Instance.IsSelectionRunning)
        {
            // Details open only when at most one page is on the navigation stack, so taps while
            // another page is pushed do nothing.
            if (Navigation.NavigationStack.Count <= 1)
            {
                listView.SelectionMode = SelectionMode.Multiple;
                
                //Para ir a la página de detalles
                if (item is VeldeLiaMeasure)
                {
                    // Navigation works by replacing the View of the shared main page view model
                    // rather than by pushing a page.
                    MainPageViewModelDesktop.Instance.View =
                        new VeldeLiaMeasureDetailsPageDesktop((VeldeLiaMeasure)item);
                }
                else
                {
                    // Any measure that is not a VeldeLiaMeasure must be an
                    // OpenRadiationSerialMeasure here, or this cast throws.
                    if (((OpenRadiationSerialMeasure)item).IsCosmicOnAirMeasure)
                    {
                        MainPageViewModelDesktop.Instance.View =
                            new CosmicOnAirDetailPageDesktop((OpenRadiationSerialMeasure)item);
                    }
                    else
                    {
                        MainPageViewModelDesktop.Instance.View =
                            new OpenRadiationDetailPageDesktop((OpenRadiationSerialMeasure)item);
                    }
                }
            }
        }
        else
        {
            // In selection mode the list switches to SingleDeselect, and the selection state
            // itself is kept by SelectItem on the view model singleton.
            listView.SelectionMode = SelectionMode.SingleDeselect;
            MeasuresPageViewModelDesktop.Instance.SelectItem((Measure)item);
        }
    }
}
