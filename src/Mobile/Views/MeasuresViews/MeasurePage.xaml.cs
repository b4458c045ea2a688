/*
 * Code-behind of the Measures tab, bound to MeasurePageViewModel.Instance. Most handlers forward
 * to that view model, CancelDialogViewModel or ExportMeasureService. Sorting, select-all and
 * search filtering work directly on the listView's DataSource and selection, then record the
 * result in the view model through IsSortedList, SelectedMeasures and AreVisibleActionsButtons.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using Syncfusion.Maui.DataSource;

namespace VeldeLia.Mobile.Views.MeasuresViews;

/// <summary>
/// Measures tab: real-time values, start / running measure areas, and the list of stored measures (search, select, sort, delete, export).
/// </summary>
public partial class MeasurePage : GradientContentPage
{
    public MeasurePage()
    {
        InitializeComponent();
        BindingContext = MeasurePageViewModel.Instance;
        // Each new page starts with selection stopped.
        MeasurePageViewModel.Instance.StopSelection();
    }

    #region Measure type

    private void ButtonOpenRadiationGroundMeasure_OnClicked(object sender, EventArgs e)
    {
        // true selects the ground measure; the plane button below passes false.
        MeasurePageViewModel.Instance.UpdateButtonSelection(true);
    }

    private void ButtonOpenRadiationPlaneMeasure_OnClicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.UpdateButtonSelection(false);
    }

    private void CancelOpenRadiationMeasureButton_OnClicked(object sender, EventArgs e)
    {
        CancelDialogViewModel.Instance.OpenDialog();
    }

    #endregion

    #region List of measures

    private void SelectButton_Clicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.StartStopSelection();
    }

    private void SortButton_Clicked(object sender, EventArgs e)
    {
        // Toggles between a single descending sort on CumulativeDose (highest dose first) and no
        // sort. IsSortedList records which state applies, and RefreshView redraws the list in both
        // cases.
        if (!MeasurePageViewModel.Instance.IsSortedList)
        {
            listView.DataSource.SortDescriptors.Add(new SortDescriptor { PropertyName = "CumulativeDose", Direction = ListSortDirection.Descending });
            MeasurePageViewModel.Instance.IsSortedList = true;
        }
        else
        {
            listView.DataSource.SortDescriptors.Clear();
            MeasurePageViewModel.Instance.IsSortedList = false;
        }
        listView.RefreshView();
    }

    private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Selection is rebuilt from scratch on every change. Both lists are emptied, and only when
        // select-all is checked does the list switch to multiple selection, select every item and
        // copy each into SelectedMeasures. Unchecking leaves both lists empty.
        MeasurePageViewModel.Instance.SelectedMeasures.Clear();
        listView.SelectedItems.Clear();
        if (MeasurePageViewModel.Instance.IsCheckedSelectAll)
        {
            listView.SelectionMode = Syncfusion.Maui.ListView.SelectionMode.Multiple;
            listView.SelectAll();
            foreach (var selectedMeasure in listView.SelectedItems)
                MeasurePageViewModel.Instance.SelectedMeasures.Add((Measure)selectedMeasure);
        }
        // Action buttons show only while at least one measure is selected; they are hidden after
        // unchecking or when the list is empty.
        MeasurePageViewModel.Instance.AreVisibleActionsButtons = MeasurePageViewModel.Instance.SelectedMeasures.Any();
    }

    private void DeleteButton_OnClicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.DeleteSelectedMeasures();
    }

    private async void ExportButton_OnClicked(object sender, EventArgs e)
    {
        await ExportMeasureService.Instance.ExportMeasures(MeasurePageViewModel.Instance.SelectedMeasures);
    }

    private async void SendToVallatraWeb_OnClicked(object sender, EventArgs e)
    {
        await MeasurePageViewModel.Instance.SendAllMeasureToVallatraWeb();
    }

    #endregion

    #region Search bar

    private void SearchBar_Focused(object sender, FocusEventArgs e)
    {
        // The hint is cleared while the bar has focus. On leaving, it comes back only if no search
        // text remains.
        Searchbar.Hint = "";
        MeasurePageViewModel.Instance.UpdateClearEntryButtonVisibility(true);
    }

    private void SearchBar_Unfocused(object sender, FocusEventArgs e)
    {
        Searchbar.Hint = string.IsNullOrEmpty(MeasurePageViewModel.Instance.SearchBarText) ? AppRes.MeasurePage_SearchBarPlaceholder_TitleCommentScan : "";
        MeasurePageViewModel.Instance.UpdateClearEntryButtonVisibility(false);
    }

    private void EditorEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        MeasurePageViewModel.Instance.UpdateClearEntryButtonVisibility(!string.IsNullOrEmpty(e.NewTextValue));
        // The filter is assigned on every text change, and RefreshFilter reapplies FilterMeasures
        // to all items with the new text.
        listView.DataSource.Filter = FilterMeasures;
        listView.DataSource.RefreshFilter();
    }

    /// <summary>
    /// Keeps the measures whose title, comment or scan result holds the searched text.
    /// </summary>
    private bool FilterMeasures(object obj)
    {
        // The text is read from EditorEntry at filter time; null counts as empty, and empty text
        // keeps every measure. Matching ignores case and checks the title, the comment and, for a
        // VeldeLiaMeasure only, ScanInfo; null fields never match. For example, "cs" keeps a
        // measure whose comment is "Check CS-1".
        string text = EditorEntry.Text ?? "";
        var measure = (Measure)obj;
        return text.Length == 0 || new[] { measure.Title, measure.Comment, (measure as VeldeLiaMeasure)?.ScanInfo }
            .Any(value => value?.Contains(text, StringComparison.OrdinalIgnoreCase) == true);
    }

    private void ClearEntryButton_OnClicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.SearchBarText = "";
    }

    #endregion
}
