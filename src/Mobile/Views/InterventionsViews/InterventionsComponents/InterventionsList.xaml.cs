/*
 * Shows interventions in a Syncfusion list bound to the shared InterventionPageViewModel instance.
 * A tap opens that intervention's detail page, but only while this view's navigation stack holds
 * fewer than two pages.
 */
using VeldeLia.Datas;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using Syncfusion.Maui.ListView;
using System;
namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

public partial class InterventionsList : SfListView
{
    public InterventionsList()
    {
        this.InitializeComponent();
        // Uses the shared singleton, so every list reads the same view model.
        this.BindingContext = InterventionPageViewModel.Instance;
    }

    private void SfListView_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        var currentIntervention = (Intervention)e.DataItem;
        if (Navigation.NavigationStack.Count < 2)
        {
            // This switch is set just before the push, and nothing here sets it back.
            SelectionMode = SelectionMode.Multiple;
            Shell.Current.Navigation.PushAsync(new InterventionDetailPage(currentIntervention));
        }
    }
}
