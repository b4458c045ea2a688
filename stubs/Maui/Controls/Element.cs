// Stand-in for the element tree of Microsoft.Maui.Controls (Element, VisualElement, View, Layout, ContentView, Page, ContentPage,
// ResourceDictionary) - MAUI is not served here. Nothing is drawn: the tree holds parents, children, names, resources and values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui.Controls")]
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui.Controls.Shapes")]
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui.Graphics")]
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.Maui")]

namespace Microsoft.Maui
{
    /// <summary>What a layout holds.</summary>
    public interface IView { }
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
        public string AssemblyName { get; set; }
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
            set
            {
                if (_parent == value)
                    return;
                _parent = value;
                SetInheritedBindingContext(this, value?.BindingContext);
                OnParentSet();
            }
        }

        public IReadOnlyList<Element> LogicalChildren => _logicalChildren;

        /// <summary>The x:Name scope of a XAML root (filled by the XAML loader).</summary>
        internal Dictionary<string, object> NameScope { get; set; }

        public void AddLogicalChild(Element child)
        {
            if (child == null || _logicalChildren.Contains(child))
                return;
            _logicalChildren.Add(child);
            child.Parent = this;
        }

        public void RemoveLogicalChild(Element child)
        {
            if (child == null || !_logicalChildren.Remove(child))
                return;
            if (child.Parent == this)
                child.Parent = null;
        }

        /// <summary>Finds an x:Name'd object in this element's name scope or the nearest enclosing one.</summary>
        public object FindByName(string name)
        {
            for (var element = this; element != null; element = element.Parent)
                if (element.NameScope != null && element.NameScope.TryGetValue(name, out var found))
                    return found;
            return null;
        }

        protected virtual void OnParentSet() { }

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

        ResourceDictionary _resources;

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

    public class View : VisualElement, IView
    {
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout : View
    {
        protected Layout()
        {
            var children = new ObservableCollection<IView>();
            children.CollectionChanged += (_, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (var child in LogicalChildren.ToList())
                        RemoveLogicalChild(child);
                    return;
                }
                foreach (var old in e.OldItems?.OfType<Element>() ?? Enumerable.Empty<Element>())
                    RemoveLogicalChild(old);
                foreach (var added in e.NewItems?.OfType<Element>() ?? Enumerable.Empty<Element>())
                    AddLogicalChild(added);
            };
            Children = children;
        }

        public IList<IView> Children { get; }
    }

    [ContentProperty(nameof(Content))]
    public class ContentView : View
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView),
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((Element)bindable).RemoveLogicalChild(oldValue as Element);
                ((Element)bindable).AddLogicalChild(newValue as Element);
            });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage),
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((Element)bindable).RemoveLogicalChild(oldValue as Element);
                ((Element)bindable).AddLogicalChild(newValue as Element);
            });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    /// <summary>Keyed resources with merged dictionaries; a key is looked up in the dictionary, then in its merged ones (last first).</summary>
    public class ResourceDictionary : IEnumerable<KeyValuePair<string, object>>
    {
        readonly Dictionary<string, object> _values = new();

        public ICollection<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();

        /// <summary>The XAML this dictionary was loaded from (Source="..."), as its resource path.</summary>
        public Uri Source { get; set; }

        public object this[string key]
        {
            get => TryGetValue(key, out var value) ? value : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => _values[key] = value;
        }

        public IEnumerable<string> Keys => _values.Keys;

        public int Count => _values.Count;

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

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
