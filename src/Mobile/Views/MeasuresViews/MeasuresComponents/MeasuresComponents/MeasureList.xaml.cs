using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;
using Syncfusion.Maui.ListView;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class MeasureList : SfListView
{
    public MeasureList()
    {
        InitializeComponent();

        // All lists share the single view model instance, so selection state is common to them.
        BindingContext = MeasurePageViewModel.Instance;
    }

    /// <summary>
    /// Taps open a detail page only when no multi-selection is running; otherwise they add the item
    /// to the selection.
    /// </summary>
    private void SfListView_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // recuperation de l'item cliqueé
        Measure measureTapped = (Measure)e.DataItem;

        // Si on n'est pas sur la selection multiple
        if (MeasurePageViewModel.Instance.IsSelectionRunning == false) // Sinon cela correspond à une multi selection
        {

            // s'il n'y a pas eu de navigation dans le détail
            if (Navigation.NavigationStack.Count < 2)
            {
                // On enleve la selection
                listView.SelectionMode = Syncfusion.Maui.ListView.SelectionMode.None;

                if (measureTapped is VeldeLiaMeasure)
                    // on navigue vers le detail
                    Shell.Current.Navigation.PushAsync(
                        new VeldeLiaMeasureDetailPage((VeldeLiaMeasure)measureTapped)
                    );
                else
                {
                    // Any tapped item that is not a VeldeLiaMeasure is cast to
                    // OpenRadiationSerialMeasure, so another Measure subtype would throw
                    // InvalidCastException here.
                    OpenRadiationSerialMeasure oRtapped = (OpenRadiationSerialMeasure)measureTapped;

                    if (oRtapped.IsCosmicOnAirMeasure)
                        Shell.Current.Navigation.PushAsync(
                            new CosmicOnAirMeasureDetailPage(oRtapped)
                        );
                    else
                        Shell.Current.Navigation.PushAsync(
                            new OpenRadiationDetailPage(oRtapped)
                        );
                }
            }
        }

        else
        {
            //on remet le mode de selection en mode multiple
            listView.SelectionMode = Syncfusion.Maui.ListView.SelectionMode.Multiple;

            // The view model tracks which items are selected.
            MeasurePageViewModel.Instance.SelectItem(measureTapped);
        }
    }
}
