/*
 * Code-behind for a desktop measures view that binds to the shared singleton view model and passes
 * most button clicks to it or to the export service. Sorting, text filtering and select-all are
 * done here, directly on the Syncfusion list view's data source and selection. The view model
 * holds the flags that record these states, IsSortedList and IsCheckedSelectAll, along with the
 * SelectedMeasures collection that the handlers keep in step with the list.
 */
using Microsoft.Maui.Controls;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using VeldeLia.Services;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.ListView;
using System.Linq;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;

public partial class MeasuresPageDesktop : ContentView
{
    public MeasuresPageDesktop()
    {
        InitializeComponent();
        
        BindingContext = MeasuresPageViewModelDesktop.Instance;
        // The view model is one shared instance, so selection mode is reset each time a page is
        // built.
        MeasuresPageViewModelDesktop.Instance.StopSelection();
    }

    private void SelectButton_Clicked(object sender, EventArgs e)
    {
        MeasuresPageViewModelDesktop.Instance.StartStopSelection();
    }
    
    /// <summary>
    /// Toggles between two states: the first click adds one descending sort on CumulativeDose, and
    /// the next click removes every sort descriptor, which restores the data source order.
    /// </summary>
    private void SortButton_Clicked(object sender, EventArgs e)
    {
        if (!MeasuresPageViewModelDesktop.Instance.IsSortedList)
        {
            listView.DataSource.SortDescriptors.Add(
                new SortDescriptor
                {
                    PropertyName = "CumulativeDose",
                    Direction = ListSortDirection.Descending
                });

            // The list is redrawn so the new sort shows; the flag is set afterwards to record
            // which state is now active.
            listView.RefreshView();
            MeasuresPageViewModelDesktop.Instance.IsSortedList = true;
        }
        else
        {
            listView.DataSource.SortDescriptors.Clear();
            listView.RefreshView();
            MeasuresPageViewModelDesktop.Instance.IsSortedList = false;
        }
        
    }

    private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (MeasuresPageViewModelDesktop.Instance.IsCheckedSelectAll)
        {
            // SelectedMeasures is emptied before it is refilled from the list's selection, so
            // measures that were already selected are not added twice.
            MeasuresPageViewModelDesktop.Instance.SelectedMeasures.Clear();
            listView.SelectAll();

            MeasuresPageViewModelDesktop.Instance.AreVisibleActionsButtons = true;
            
            foreach (var selectedMeasure in listView.SelectedItems!)
            {
                MeasuresPageViewModelDesktop.Instance.SelectedMeasures.Add(selectedMeasure as Measure);
            }
        }
        else
        {
            // With 10 measures and 9 selected, this condition is false and the selection is kept.
            // With 10 selected, or with 3 selected, the selection is cleared and the action
            // buttons are hidden.
            if ((MeasuresPageViewModelDesktop.Instance.IsCheckedSelectAll==false) &&
                (MeasuresPageViewModelDesktop.Instance.SelectedMeasures.Count() != (MeasuresPageViewModelDesktop.Instance.ListOfMeasures.Count() - 1)))
            {
                MeasuresPageViewModelDesktop.Instance.SelectedMeasures.Clear();
                listView.SelectedItems!.Clear();

                MeasuresPageViewModelDesktop.Instance.AreVisibleActionsButtons = false;
            }
        }
    }

    private void DeleteButton_OnClicked(object sender, EventArgs e)
    {
        MeasuresPageViewModelDesktop.Instance.DeleteSelectedMeasures();
    }

    private async void ExportButton_OnClicked(object sender, EventArgs e)
    {
        // Exports whatever is in SelectedMeasures at the moment of the click.
        await ExportMeasureService.Instance.ExportMeasures(MeasuresPageViewModelDesktop.Instance.SelectedMeasures);
    }

    private void ButtonOpenRadiationGroundMeasure_OnClicked(object sender, EventArgs e)
    {
        // true selects the ground measure button; the plane handler below passes false.
        MeasuresPageViewModelDesktop.Instance.UpdateOpenRadiationButtonSelection(true);
    }

    private void ButtonOpenRadiationPlaneMeasure_OnClicked(object sender, EventArgs e)
    {
        MeasuresPageViewModelDesktop.Instance.UpdateOpenRadiationButtonSelection(false);
    }

    private void CancelOpenRadiationMeasureButton_OnClicked(object sender, EventArgs e)
    {
        CancelDialogViewModelDesktop.Instance.OpenDialog();
    }

    private async void SendToVallatraWeb_OnClicked(object sender, EventArgs e)
    {
        await MeasuresPageViewModelDesktop.Instance.SendAllMeasureToVallatraWeb();
    }


    private void SearchBar_Focused(object sender, FocusEventArgs e)
    {
        // The hint is blanked while the field has focus; on unfocus it comes back only if no
        // search text remains.
        Searchbar.Hint = "";
        MeasuresPageViewModelDesktop.Instance.UpdateClearEntryButtonVisibility(true);
    }
    
    private void SearchBar_Unfocused(object sender, FocusEventArgs e)
    {
        if (string.IsNullOrEmpty(MeasuresPageViewModelDesktop.Instance.SearchBarText))
        {
            Searchbar.Hint = AppRes.MeasurePage_SearchBarPlaceholder_TitleCommentScan;
        }
        else
        {
            Searchbar.Hint = "";
        }
        
        MeasuresPageViewModelDesktop.Instance.UpdateClearEntryButtonVisibility(false);
    }
    
    private void EditorEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The clear button is shown only while there is search text.
        MeasuresPageViewModelDesktop.Instance.UpdateClearEntryButtonVisibility(
            !string.IsNullOrEmpty(MeasuresPageViewModelDesktop.Instance.SearchBarText));
        
        if (listView.DataSource != null)
        {
            // The filter reads SearchBarText each time it runs, so reapplying it with
            // RefreshFilter filters by the current text.
            listView.DataSource.Filter = FilterMeasures;
            listView.DataSource.RefreshFilter();
        }
    }
    
    private bool FilterMeasures(object obj)
    {
        var measure = obj as Measure;
        // Matches without regard to case as a substring of the title or the comment, so "dose"
        // matches a title of "Daily DOSE". An empty search text matches every measure.
        if (measure.Title.ToLower().Contains(MeasuresPageViewModelDesktop.Instance.SearchBarText.ToLower()) ||
            measure.Comment.ToLower().Contains(MeasuresPageViewModelDesktop.Instance.SearchBarText.ToLower()))
        {
            return true;
        }
        return false;
    }

    private void ClearEntryButton_OnClicked(object sender, EventArgs e)
    {
        // Clear the SearchBar each time, for what it remains coherent with ImageButton (clear entry => SearchBarText == "")
        MeasuresPageViewModelDesktop.Instance.SearchBarText = "";
    }
}
