// Stand-in for the element tree of Microsoft.Maui.Controls (Element, VisualElement, View, Layout, ContentView,
// ResourceDictionary) - MAUI is not served here. Nothing is drawn: the tree holds parents, children, names, resources and values.
using System;
using System.Collections.Generic;
using System.Linq;

[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui.Controls")]
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui.Controls.Shapes")]
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui.Graphics")]
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui")]
// The third-party controls keep their children in the logical tree with the same helpers (ReplaceLogicalChild, LogicalCollection).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VeldeLia.Stubs.ThirdParty")]

namespace Microsoft.Maui.Platform
{
    /// <summary>MAUI has this namespace; the app imports it (for nothing it uses), so it must exist.</summary>
    static class NamespaceHolder { }
}

namespace Microsoft.Maui.Controls
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class XmlnsDefinitionAttribute : Attribute
    {
        public XmlnsDefinitionAttribute(string xmlNamespace, string clrNamespace)
        {
            XmlNamespace = xmlNamespace;
            ClrNamespace = clrNamespace;
        }

        public string XmlNamespace { get; }
        public string ClrNamespace { get; }
    }

    /// <summary>Names the property that a XAML element's content goes into.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public class Element : BindableObject
    {
        Element _parent;
        readonly List<Element> _logicalChildren = new();

        public Element Parent
        {
            get => _parent;
            // Unlike MAUI, setting Parent here raises no ParentChanging, ParentChanged or
            // PropertyChanged and calls no OnParentSet; it only passes on the BindingContext.
            set
            {
                if (_parent == value)
                    return;
                _parent = value;
                SetInheritedBindingContext(this, value?.BindingContext);
            }
        }

        public IReadOnlyList<Element> LogicalChildren => _logicalChildren;

        /// <summary>The x:Name scope of a XAML root (filled by the XAML loader).</summary>
        internal Dictionary<string, object> NameScope { get; set; }

        /// <summary>
        /// No ChildAdded event is raised here, unlike MAUI's AddLogicalChild.
        /// </summary>
        public void AddLogicalChild(Element child)
        {
            if (child == null || _logicalChildren.Contains(child))
                return;
            _logicalChildren.Add(child);
            child.Parent = this;
        }

        /// <summary>
        /// No ChildRemoved event is raised here, unlike MAUI's RemoveLogicalChild.
        /// </summary>
        public void RemoveLogicalChild(Element child)
        {
            if (child == null || !_logicalChildren.Remove(child))
                return;
            if (child.Parent == this)
                child.Parent = null;
        }

        /// <summary>The change callback of a property holding a child (Content...): the old value leaves the logical tree, the new one joins it.</summary>
        internal static void ReplaceLogicalChild(BindableObject bindable, object oldValue, object newValue)
        {
            ((Element)bindable).RemoveLogicalChild(oldValue as Element);
            ((Element)bindable).AddLogicalChild(newValue as Element);
        }

        /// <summary>Finds an x:Name'd object in this element's name scope or the nearest enclosing one.</summary>
        public object FindByName(string name)
        {
            for (var element = this; element != null; element = element.Parent)
                if (element.NameScope != null && element.NameScope.TryGetValue(name, out var found))
                    return found;
            return null;
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in _logicalChildren.ToList())
                SetInheritedBindingContext(child, BindingContext);
            base.OnBindingContextChanged();
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => (T)element.FindByName(name);
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Graphics.Color), typeof(VisualElement));
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);

        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(VisualElement));
        public static readonly BindableProperty ShadowProperty = BindableProperty.Create(nameof(Shadow), typeof(Shadow), typeof(VisualElement));

        /// <summary>
        /// A single focused element is kept for the whole process, and there is no IsFocused
        /// property as MAUI's VisualElement has.
        /// </summary>
        static VisualElement s_focused;
        ResourceDictionary _resources;
        PageStack _detachedNavigation;

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;

        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        public Shadow Shadow { get => (Shadow)GetValue(ShadowProperty); set => SetValue(ShadowProperty, value); }

        /// <summary>The navigation of the page this element is on (a view outside any page gets a stack of its own, with no page).</summary>
        public INavigation Navigation => NavigationCore;

        internal virtual INavigation NavigationCore
        {
            get
            {
                for (var element = Parent; element != null; element = element.Parent)
                    if (element is Page page)
                        return page.Navigation;
                return _detachedNavigation ??= new PageStack(null);
            }
        }

        /// <summary>Gives this element the focus, as a tap into it would: the element that had it gets Unfocused, this one Focused.</summary>
        public bool Focus()
        {
            // Focus always returns true and raises the events without any platform control; in
            // MAUI the result depends on whether the platform control takes the focus.
            if (s_focused == this)
                return true;
            s_focused?.Unfocus();
            s_focused = this;
            Focused?.Invoke(this, new FocusEventArgs());
            return true;
        }

        /// <summary>Takes the focus away from this element (raises Unfocused if it had it).</summary>
        public void Unfocus()
        {
            if (s_focused != this)
                return;
            s_focused = null;
            Unfocused?.Invoke(this, new FocusEventArgs());
        }

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Graphics.Color BackgroundColor { get => (Graphics.Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }

        public ResourceDictionary Resources
        {
            get => _resources ??= new ResourceDictionary();
            set => _resources = value;
        }

        internal bool HasResources => _resources != null;
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View));
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }

        /// <summary>
        /// Only TapGestureRecognizer can be added here, whereas MAUI's GestureRecognizers is an
        /// IList&lt;IGestureRecognizer&gt;.
        /// </summary>
        public IList<TapGestureRecognizer> GestureRecognizers { get; } = new List<TapGestureRecognizer>();
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout : View
    {
        protected Layout() => Children = new LogicalCollection<View>(this);

        /// <summary>
        /// Typed as IList&lt;View&gt; here, whereas MAUI's Layout.Children is an
        /// IList&lt;IView&gt;.
        /// </summary>
        public IList<View> Children { get; }
    }

    [ContentProperty(nameof(Content))]
    public class ContentView : View
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView),
            propertyChanged: ReplaceLogicalChild);

        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ContentView));

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }

    /// <summary>Keyed resources with merged dictionaries; a key is looked up in the dictionary, then in its merged ones (last first).</summary>
    public class ResourceDictionary
    {
        readonly Dictionary<string, object> _values = new();

        public ICollection<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();

        public object this[string key]
        {
            get => TryGetValue(key, out var value) ? value : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => _values[key] = value;
        }

        public void Add(string key, object value) => _values.Add(key, value);

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public bool TryGetValue(string key, out object value)
        {
            if (_values.TryGetValue(key, out value))
                return true;
            foreach (var merged in MergedDictionaries.Reverse())
                if (merged.TryGetValue(key, out value))
                    return true;
            return false;
        }
    }
}
