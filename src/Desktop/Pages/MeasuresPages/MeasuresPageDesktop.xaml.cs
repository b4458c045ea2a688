/*
 * Code-behind for the desktop measures page, which forwards most user actions to the shared
 * MeasuresPageDesktopViewModel.Instance singleton and works directly on the Syncfusion listView
 * only for sorting, filtering and select-all. State is split between the two: the view model holds
 * flags such as IsSortedList and the SelectedMeasures collection, while the list's DataSource
 * holds the active sort descriptors and filter. Sorting, filtering and select-all change the list
 * first and then update the view model so the two stay in step.
 */
using Plugin.BLE.Abstractions;
using VeldeLia.Datas.DeviceDatas;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;

namespace VeldeLia.Desktop.Pages.MeasuresPages;

public partial class MeasuresPageDesktop
{
    public MeasuresPageDesktop()
    {
        InitializeComponent();

        // The singleton is set as binding context, so every page instance binds to the same
        // view-model state.
        BindingContext = MeasuresPageDesktopViewModel.Instance;
        MeasuresPageDesktopViewModel.Instance.StopSelection();
    }

    #region SELECT / SORT

    private void SelectButton_Clicked(object sender, EventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.StartStopSelection();
    }

    private void SortButton_Clicked(object sender, EventArgs e)
    {
        // IsSortedList is the only record of the sort state, so each click toggles between a
        // descending CumulativeDose sort and no sort.
        if (!MeasuresPageDesktopViewModel.Instance.IsSortedList)
        {
            this.listView.DataSource.SortDescriptors.Add(new Syncfusion.Maui.DataSource.SortDescriptor()
            {
                PropertyName = "CumulativeDose",
                Direction = Syncfusion.Maui.DataSource.ListSortDirection.Descending,
            });
            // RefreshView is needed so that the new sort descriptor is applied to the visible
            // items.
            this.listView.RefreshView();
            MeasuresPageDesktopViewModel.Instance.IsSortedList = true;
        }
        else
        {
            // Clear removes every sort descriptor on the data source, not only the one added
            // above.
            this.listView.DataSource.SortDescriptors.Clear();
            this.listView.RefreshView();
            MeasuresPageDesktopViewModel.Instance.IsSortedList = false;
        }
    }
    #endregion

    #region CHECK CHECKBOX
 
    private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // When select-all is checked, SelectedMeasures is emptied first and then refilled from
        // listView.SelectedItems, so it never holds duplicates.
        if (MeasuresPageDesktopViewModel.Instance.IsCheckedSelectAll)
        {
            MeasuresPageDesktopViewModel.Instance.SelectedMeasures.Clear();
            this.listView.SelectAll();
            MeasuresPageDesktopViewModel.Instance.AreVisibleActionsButtons = true;
            foreach (Measure item in this.listView.SelectedItems)
            {
                MeasuresPageDesktopViewModel.Instance.SelectedMeasures.Add(item);
            }
        }
        else if (!MeasuresPageDesktopViewModel.Instance.IsCheckedSelectAll && MeasuresPageDesktopViewModel.Instance.SelectedMeasures.Count() != MeasuresPageDesktopViewModel.Instance.ListOfMeasures.Count() - 1)
        {
            MeasuresPageDesktopViewModel.Instance.SelectedMeasures.Clear();
            listView.SelectedItems.Clear();
            MeasuresPageDesktopViewModel.Instance.AreVisibleActionsButtons = false;
        }


        // The Vallatra Web button is shown only when at least one licence record exists and the
        // action buttons are visible.
        MeasuresPageDesktopViewModel.Instance.IsVisibleButtonSendToVallatraWeb = LicenceVallatraWeb.Select().Any() && MeasuresPageDesktopViewModel.Instance.AreVisibleActionsButtons;
    }
    #endregion

    #region DELETE / EXPORT

    private void DeleteButton_OnClicked(object sender, EventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.DeleteSelectedMeasures();
    }

    private async void ExportButton_OnClicked(object sender, EventArgs e)
    {
        await ExportMeasureService.Instance.ExportMeasures(MeasuresPageDesktopViewModel.Instance.SelectedMeasures);
    }

    #endregion

    #region START OPEN RADIARION MEASURE

    private void ButtonOpenRadiationGroundMeasure_OnClicked(object sender, EventArgs e)
    {
        // true selects the ground measure and false selects the plane measure.
        MeasuresPageDesktopViewModel.Instance.UpdateOpenRadiationButtonSelection(true);
    }

    private void ButtonOpenRadiationPlaneMeasure_OnClicked(object sender, EventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.UpdateOpenRadiationButtonSelection(false);
    }

    private void CancelOpenRadiationMeasureButton_OnClicked(object sender, EventArgs e)
    {
        CancelDialogDesktopViewModel.Instance.OpenDialog();
    }
    #endregion

    #region SEARCH BAR
    private void SearchBar_Focused(object sender, FocusEventArgs e)
    {
        Searchbar.Hint = "";
        MeasuresPageDesktopViewModel.Instance.UpdateClearEntryButtonVisibility(true);
    }

    private void SearchBar_Unfocused(object sender, FocusEventArgs e)
    {
        // The placeholder comes back on unfocus only when the search text is empty, so typed text
        // is never hidden behind a hint.
        if (string.IsNullOrEmpty(MeasuresPageDesktopViewModel.Instance.SearchBarText))
        {
            Searchbar.Hint = AppRes.MeasurePage_SearchBarPlaceholder_TitleCommentScan;
        }
        else
        {
            Searchbar.Hint = "";
        }

        MeasuresPageDesktopViewModel.Instance.UpdateClearEntryButtonVisibility(false);
    }

    private void EditorEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.UpdateClearEntryButtonVisibility(!string.IsNullOrEmpty(MeasuresPageDesktopViewModel.Instance.SearchBarText));

        if (this.listView.DataSource != null)
        {
            // The filter is assigned again on each text change, and RefreshFilter re-runs it over
            // all items.
            this.listView.DataSource.Filter = this.FilterMeasures;
            this.listView.DataSource.RefreshFilter();
        }
    }

    private bool FilterMeasures(object obj)
    {
        var measure = obj as Measure;
        
        // The match is a case-insensitive substring test on Title or Comment. An empty search text
        // matches every measure, because Contains("") is true.
        if (measure.Title.ToLower().Contains(MeasuresPageDesktopViewModel.Instance.SearchBarText.ToLower()) ||
            measure.Comment.ToLower().Contains(MeasuresPageDesktopViewModel.Instance.SearchBarText.ToLower()))
        {
            return true;
        }

        return false;
    }

    private void ClearEntryButton_OnClicked(object sender, EventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.SearchBarText = "";
    }


    #endregion

    #region SEND TO VALLATRA WEB

    private async void SendToVallatraWeb_OnClicked(object sender, EventArgs e)
    {
        await MeasuresPageDesktopViewModel.Instance.SendAllMeasureToVallatraWeb();
    }

    #endregion
}
