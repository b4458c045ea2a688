// Stand-in for Syncfusion.Maui.ListView and Syncfusion.Maui.DataSource (not served here): SfListView keeps its items, its selection and a
// DataSource that really sorts (SortDescriptors) and filters (Filter) the items it shows (DisplayItems). A tap is raised with SendItemTapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.DataSource;

namespace Syncfusion.Maui.ListView
{
    public enum SelectionMode { None, Single, SingleDeselect, Multiple }

    /// <summary>
    /// Carries only the tapped item; Syncfusion's ItemTappedEventArgs also reports the item's type
    /// and position, which this stub does not.
    /// </summary>
    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object dataItem) => DataItem = dataItem;

        public object DataItem { get; }
    }

    public class SfListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfListView),
            propertyChanged: (bindable, _, source) => ((SfListView)bindable).DataSource.Source = source as IEnumerable);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView),
            SelectionMode.Single, propertyChanged: (bindable, _, mode) => ((SfListView)bindable).OnSelectionModeChanged((SelectionMode)mode));

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }

        /// <summary>The sorted and filtered view of ItemsSource that the list shows.</summary>
        public DataSource.DataSource DataSource { get; } = new();

        public ObservableCollection<object> SelectedItems { get; } = new();

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>Rebuilds the shown items from the source, its sort descriptors and its filter.</summary>
        public void RefreshView() => DataSource.Refresh();

        /// <summary>Selects every item the list shows.</summary>
        public void SelectAll()
        {
            if (SelectionMode == SelectionMode.None)
                return;
            foreach (var item in DataSource.DisplayItems.Where(item => !SelectedItems.Contains(item)).ToList())
                SelectedItems.Add(item);
        }

        /// <summary>Taps a shown item as a user would: raises ItemTapped, then selects or deselects it as the SelectionMode says.</summary>
        public void SendItemTapped(object dataItem)
        {
            // No such method exists on Syncfusion's SfListView. An item outside DisplayItems
            // throws even when the list is disabled or hidden, since this check comes before the
            // IsEnabled and IsVisible check.
            if (!DataSource.DisplayItems.Contains(dataItem))
                throw new InvalidOperationException("The list does not show this item, so it cannot be tapped.");
            if (!IsEnabled || !IsVisible)
                return;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(dataItem));
            switch (SelectionMode)
            {
                case SelectionMode.Single:
                    SelectOnly(dataItem);
                    break;
                case SelectionMode.SingleDeselect when SelectedItems.Contains(dataItem):
                case SelectionMode.Multiple when SelectedItems.Contains(dataItem):
                    SelectedItems.Remove(dataItem);
                    break;
                case SelectionMode.SingleDeselect:
                    SelectOnly(dataItem);
                    break;
                case SelectionMode.Multiple:
                    SelectedItems.Add(dataItem);
                    break;
            }
        }

        void SelectOnly(object dataItem)
        {
            SelectedItems.Clear();
            SelectedItems.Add(dataItem);
        }

        void OnSelectionModeChanged(SelectionMode mode)
        {
            if (mode == SelectionMode.None)
                SelectedItems.Clear();
            else if (mode != SelectionMode.Multiple)
                while (SelectedItems.Count > 1)
                    SelectedItems.RemoveAt(0);
        }
    }
}

namespace Syncfusion.Maui.DataSource
{
    public enum ListSortDirection { Ascending, Descending }

    /// <summary>
    /// Sorting goes only by PropertyName, read by reflection and compared with
    /// Comparer&lt;object&gt;.Default; Syncfusion's SortDescriptor can also take a key selector and
    /// a comparer, which this stub lacks.
    /// </summary>
    public class SortDescriptor
    {
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    /// <summary>The items of a source as they are shown: filtered by Filter, then sorted by SortDescriptors (first descriptor first).</summary>
    public class DataSource
    {
        IEnumerable _source;
        readonly List<object> _displayItems = new();

        public DataSource() => SortDescriptors.CollectionChanged += (_, _) => Refresh();

        public IEnumerable Source
        {
            get => _source;
            set
            {
                if (_source is INotifyCollectionChanged oldSource)
                    oldSource.CollectionChanged -= SourceChanged;
                _source = value;
                if (_source is INotifyCollectionChanged newSource)
                    newSource.CollectionChanged += SourceChanged;
                Refresh();
            }
        }

        public ObservableCollection<SortDescriptor> SortDescriptors { get; } = new();

        /// <summary>Which items are shown; applied by RefreshFilter (and by every later refresh).</summary>
        public Predicate<object> Filter { get; set; }

        public IReadOnlyList<object> DisplayItems => _displayItems;

        public void RefreshFilter() => Refresh();

        void SourceChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        internal void Refresh()
        {
            IEnumerable<object> items = _source?.Cast<object>().ToList() ?? new List<object>();
            if (Filter != null)
                items = items.Where(item => Filter(item));
            IOrderedEnumerable<object> sorted = null;
            foreach (var descriptor in SortDescriptors)
            {
                Func<object, object> key = item => item?.GetType().GetProperty(descriptor.PropertyName)?.GetValue(item);
                bool descending = descriptor.Direction == ListSortDirection.Descending;
                sorted = sorted == null
                    ? (descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default))
                    : (descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default));
            }
            var shown = (sorted ?? items).ToList();
            _displayItems.Clear();
            _displayItems.AddRange(shown);
        }
    }
}
