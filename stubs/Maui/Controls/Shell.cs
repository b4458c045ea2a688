// Stand-in for Microsoft.Maui.Controls.Shell and INavigation (MAUI is not served here): a Shell holds items (TabBar) of sections
// (one per tab) of contents (ShellContent, whose page is made from its ContentTemplate when first shown); each section keeps a real page
// stack. Selecting a tab (ShellItem.CurrentItem, as a user's tap does), pushing and popping show the page on top (OnAppearing,
// OnNavigatedTo). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Maui.Controls
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        Task PushAsync(Page page);
        Task<Page> PopAsync();
    }

    /// <summary>A stack of pages: a Shell section's, a window's root page's, or a page's own when it stands nowhere else.</summary>
    sealed class PageStack : INavigation
    {
        readonly List<Page> _pages = new();

        public PageStack(Page root)
        {
            if (root != null)
                SetRoot(root);
        }

        /// <summary>Whether the top of this stack is what the user sees (pushes and pops then show the new top).</summary>
        public Func<bool> IsShown { get; set; } = () => false;

        public IReadOnlyList<Page> NavigationStack => _pages.AsReadOnly();

        public Page Top => _pages.Count == 0 ? null : _pages[^1];

        public void SetRoot(Page root)
        {
            _pages.Clear();
            _pages.Add(root);
            root.OwnStack = this;
        }

        public Task PushAsync(Page page)
        {
            if (page == null || _pages.Contains(page))
                throw new InvalidOperationException("The page is null or already in the navigation stack.");
            _pages.Add(page);
            page.OwnStack = this;
            if (page.Parent == null && _pages[0].Parent != null)
                page.Parent = _pages[0].Parent;
            if (IsShown())
                page.SendShown();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            if (_pages.Count < 2)
                return Task.FromResult<Page>(null);
            var popped = _pages[^1];
            _pages.RemoveAt(_pages.Count - 1);
            popped.OwnStack = null;
            if (popped.Parent == _pages[0].Parent)
                popped.Parent = null;
            if (IsShown())
                Top.SendShown();
            return Task.FromResult(popped);
        }
    }

    /// <summary>A collection whose items are logical children of its owner (they inherit its BindingContext).</summary>
    sealed class LogicalCollection<T> : Collection<T>
    {
        readonly Element _owner;

        public LogicalCollection(Element owner) => _owner = owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _owner.AddLogicalChild(item as Element);
        }

        protected override void SetItem(int index, T item)
        {
            _owner.RemoveLogicalChild(this[index] as Element);
            base.SetItem(index, item);
            _owner.AddLogicalChild(item as Element);
        }

        protected override void RemoveItem(int index)
        {
            _owner.RemoveLogicalChild(this[index] as Element);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                _owner.RemoveLogicalChild(item as Element);
            base.ClearItems();
        }
    }

    public class BaseShellItem : Element
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(BaseShellItem));
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(BaseShellItem), true);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
    }

    public class ShellContent : BaseShellItem
    {
        Page _page;

        public DataTemplate ContentTemplate { get; set; }

        /// <summary>The page of this content, made from the template the first time it is needed.</summary>
        internal Page GetOrCreatePage()
        {
            if (_page == null)
            {
                _page = (Page)ContentTemplate?.CreateContent() ?? throw new InvalidOperationException($"ShellContent '{Title}' has no page.");
                AddLogicalChild(_page);
            }
            return _page;
        }
    }

    [ContentProperty(nameof(Items))]
    public class ShellSection : BaseShellItem
    {
        ShellContent _currentItem;
        PageStack _stack;

        public ShellSection() => Items = new LogicalCollection<ShellContent>(this);

        public IList<ShellContent> Items { get; }

        public ShellContent CurrentItem
        {
            get => _currentItem ??= Items.FirstOrDefault(item => item.IsVisible) ?? Items.FirstOrDefault();
            set
            {
                if (value == CurrentItem)
                    return;
                _currentItem = value;
                if (_stack != null)
                    _stack.SetRoot(value.GetOrCreatePage());
                if (IsShown())
                    Stack.Top.SendShown();
            }
        }

        /// <summary>This tab's page stack, rooted at the page of its current content.</summary>
        internal PageStack Stack => _stack ??= new PageStack(CurrentItem?.GetOrCreatePage()) { IsShown = IsShown };

        bool IsShown() => Parent is ShellItem item && item.CurrentItem == this && item.IsShown();

        /// <summary>A content standing alone in a TabBar is a tab of its own, showing the content's title and visibility.</summary>
        public static implicit operator ShellSection(ShellContent content)
        {
            var section = new ShellSection();
            foreach (var property in new[] { TitleProperty, IsVisibleProperty })
                section.SetBinding(property, new Binding(property.PropertyName, source: content));
            section.Items.Add(content);
            return section;
        }
    }

    [ContentProperty(nameof(Items))]
    public class ShellItem : BaseShellItem
    {
        ShellSection _currentItem;

        public ShellItem() => Items = new LogicalCollection<ShellSection>(this);

        public IList<ShellSection> Items { get; }

        /// <summary>The selected tab; setting it is what a user's tap on a tab does (the tab's top page is shown).</summary>
        public ShellSection CurrentItem
        {
            get => _currentItem ??= Items.FirstOrDefault(item => item.IsVisible) ?? Items.FirstOrDefault();
            set
            {
                if (value == CurrentItem)
                    return;
                _currentItem = value;
                if (IsShown())
                    value.Stack.Top?.SendShown();
            }
        }

        internal bool IsShown() => Parent is Shell shell && shell.CurrentItem == this && shell.IsShown;
    }

    public class TabBar : ShellItem
    {
    }

    public class BackButtonBehavior : BindableObject
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(BackButtonBehavior), true);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
    }

    [ContentProperty(nameof(Items))]
    public class Shell : Page
    {
        public static readonly BindableProperty NavBarIsVisibleProperty = BindableProperty.CreateAttached("NavBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty TabBarIsVisibleProperty = BindableProperty.CreateAttached("TabBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty TitleViewProperty = BindableProperty.CreateAttached("TitleView", typeof(View), typeof(Shell));
        public static readonly BindableProperty BackButtonBehaviorProperty = BindableProperty.CreateAttached("BackButtonBehavior", typeof(BackButtonBehavior), typeof(Shell));

        ShellItem _currentItem;

        public Shell() => Items = new LogicalCollection<ShellItem>(this);

        /// <summary>The Shell the main window shows.</summary>
        public static Shell Current => Application.Current?.MainPage as Shell;

        public IList<ShellItem> Items { get; }

        public ShellItem CurrentItem
        {
            get => _currentItem ??= Items.FirstOrDefault(item => item.IsVisible) ?? Items.FirstOrDefault();
            set
            {
                if (value == CurrentItem)
                    return;
                _currentItem = value;
                if (IsShown)
                    CurrentPage?.SendShown();
            }
        }

        /// <summary>The page the user sees: the top of the selected tab's stack.</summary>
        public Page CurrentPage => CurrentItem?.CurrentItem?.Stack.Top;

        internal bool IsShown { get; set; }

        /// <summary>Pushes and pops go to the selected tab's stack.</summary>
        internal override INavigation NavigationCore => (INavigation)CurrentItem?.CurrentItem?.Stack ?? base.NavigationCore;

        public static void SetNavBarIsVisible(BindableObject obj, bool value) => obj.SetValue(NavBarIsVisibleProperty, value);
        public static void SetTabBarIsVisible(BindableObject obj, bool value) => obj.SetValue(TabBarIsVisibleProperty, value);
        public static void SetTitleView(BindableObject obj, View value) => obj.SetValue(TitleViewProperty, value);
        public static void SetBackButtonBehavior(BindableObject obj, BackButtonBehavior value) => obj.SetValue(BackButtonBehaviorProperty, value);

        protected override bool OnBackButtonPressed() => CurrentPage?.SendBackButtonPressed() ?? false;

        internal override void SendShown()
        {
            IsShown = true;
            CurrentPage?.SendShown();
        }
    }
}
