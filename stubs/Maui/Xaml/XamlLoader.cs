// Stand-in for MAUI's XAML runtime loader (MAUI is not served here): reads an embedded XAML file with System.Xml and builds its
// element tree for real - types through xmlns (XmlnsDefinition attributes, clr-namespace:/using:), attributes with type
// conversion, markup extensions (Binding, StaticResource, x:Static, OnPlatform, OnIdiom, DataTemplate), property elements,
// content properties, attached properties, DataTemplates (kept as factories), ResourceDictionaries (x:Key, MergedDictionaries,
// Source=), x:Name into the root's name scope, and events wired to the x:Class's handlers. A type, resource, static member or
// handler that cannot be found is a XamlParseException; an attribute naming a property the type does not hold is ignored.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Microsoft.Maui.Controls.Xaml
{
    sealed class XamlLoader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly object NoValue = new();
        static readonly ConcurrentDictionary<string, Type> s_types = new();
        static readonly ConcurrentDictionary<Assembly, bool> s_referencesLoaded = new();
        static readonly ConcurrentDictionary<(Type Type, string Name), PropertyInfo> s_properties = new();
        static readonly ConcurrentDictionary<(Type Type, string Name), BindableProperty> s_bindables = new();

        /// <summary>The x: types the XAML names (x:TypeArguments="x:Double").</summary>
        static readonly Dictionary<string, Type> s_xTypes = new() { ["Single"] = typeof(float), ["Double"] = typeof(double) };

        /// <summary>The XAML parents of the object being built (innermost first), for StaticResource.</summary>
        sealed record Parents(object Value, Parents Next);

        sealed record Markup(string Name, List<(string Key, object Value)> Args);

        readonly Assembly _assembly;
        readonly Type _classType;
        readonly object _root;
        readonly string _file;

        XamlLoader(Assembly assembly, Type classType, object root, string file)
        {
            _assembly = assembly;
            _classType = classType;
            _root = root;
            _file = file;
        }

        public static void Load(object view, Type callingType)
        {
            var id = callingType.Assembly.GetCustomAttributes<XamlResourceIdAttribute>().FirstOrDefault(a => a.Type == callingType)
                ?? throw new XamlParseException($"No XamlResourceId attribute names {callingType.FullName} in {callingType.Assembly.GetName().Name}.");
            var loader = new XamlLoader(callingType.Assembly, callingType, view, id.ResourceId);
            var document = loader.Read(id.ResourceId) ?? throw new XamlParseException($"{id.ResourceId}: no such embedded resource.");
            loader.ResolveElementType(document.Root);
            var names = view is Element element ? element.NameScope ??= new Dictionary<string, object>() : new Dictionary<string, object>();
            loader.Fill(view, document.Root, null, names);
        }

        XDocument Read(string resourceId)
        {
            using var stream = _assembly.GetManifestResourceStream(resourceId);
            if (stream == null)
                return null;
            try
            {
                return XDocument.Load(stream, LoadOptions.SetLineInfo);
            }
            catch (XmlException e)
            {
                throw new XamlParseException($"{resourceId}({e.LineNumber},{e.LinePosition}): {e.Message}", e);
            }
        }

        XamlParseException Error(IXmlLineInfo position, string message, Exception inner = null) =>
            new($"{_file}({position?.LineNumber},{position?.LinePosition}): {message}", inner);

        #region Elements

        object Build(XElement element, Parents parents, Dictionary<string, object> names)
        {
            var type = ResolveElementType(element);
            if (type == typeof(DataTemplate))
                return BuildTemplate(element, parents);
            // <Color x:Key="...">#...</Color>: the text is the value
            string text = element.HasElements ? null : element.Value.Trim();
            var value = !string.IsNullOrEmpty(text) && TryConvert(text, type, element, out var converted) ? converted : Create(type, element);
            Fill(value, element, parents, names);
            if (value is IChosenValue chosen)
                return chosen.TryChoose(out var chosenValue) ? chosenValue : NoValue;
            return value;
        }

        object Create(Type type, IXmlLineInfo position)
        {
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Throw(e.InnerException);
                throw;
            }
            catch (Exception e) when (e is MissingMethodException or MemberAccessException)
            {
                throw Error(position, $"{type.FullName} cannot be created (no public parameterless constructor).", e);
            }
        }

        /// <summary>Applies an element's attributes and children to the object made for it.</summary>
        void Fill(object target, XElement element, Parents parents, Dictionary<string, object> names)
        {
            var inner = new Parents(target, parents);
            if (element.Attribute(X + "Name") is { } name)
                Name(target, name.Value, names);
            foreach (var attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace == X)
                    continue;
                ApplyAttribute(target, attribute, inner);
            }
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                    ApplyPropertyElement(target, child, inner, names);
                else if (Build(child, inner, names) is var value && value != NoValue)
                    AddContent(target, value, child);
            }
        }

        /// <summary>Puts an x:Name'd object in its name scope and, as MAUI's compiled XAML does, in the x:Class's field of that name
        /// as soon as it is created, before its properties are set (handlers that run while the tree is built may read it).</summary>
        void Name(object target, string name, Dictionary<string, object> names)
        {
            names[name] = target;
            if (names == (_root as Element)?.NameScope
                && _classType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) is { } field
                && field.FieldType.IsInstanceOfType(target))
                field.SetValue(_root, target);
        }

        static string ContentPropertyOf(Type type) => type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;

        void AddContent(object target, object value, XElement child)
        {
            if (target is ResourceDictionary dictionary)
                AddResource(dictionary, value, child);
            else if (ContentPropertyOf(target.GetType()) is { } contentProperty)
                SetOrAdd(target, contentProperty, value, child);
            else if (!TryAddItem(target, value, child))
                throw Error(child, $"{target.GetType().Name} has no content property for <{child.Name.LocalName}>.");
        }

        /// <summary>Element content or a property element's value: a collection property gets the item, another property the value.</summary>
        void SetOrAdd(object target, string name, object value, XElement element)
        {
            var property = FindProperty(target.GetType(), name);
            var bindable = FindBindableProperty(target.GetType(), name);
            if (property == null && bindable == null)
                return;
            var current = property != null ? property.GetValue(target) : ((BindableObject)target).GetValue(bindable);
            bool settable = bindable != null || property.CanWrite;
            if (current is not (null or string) && IsCollection(current) && !(settable && (bindable?.ReturnType ?? property.PropertyType).IsInstanceOfType(value)))
                TryAddItem(current, value, element);
            else
                SetMember(target, name, value, element);
        }

        static bool IsCollection(object value) =>
            value is IList or ResourceDictionary || value.GetType().GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));

        bool TryAddItem(object collection, object item, XElement element)
        {
            if (collection is ResourceDictionary dictionary)
            {
                AddResource(dictionary, item, element);
                return true;
            }
            var generic = collection.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));
            if (generic != null)
            {
                generic.GetMethod("Add")!.Invoke(collection, new[] { Coerce(item, generic.GetGenericArguments()[0], element) });
                return true;
            }
            if (collection is IList list)
            {
                list.Add(item);
                return true;
            }
            return false;
        }

        void AddResource(ResourceDictionary dictionary, object value, XElement element)
        {
            string key = element.Attribute(X + "Key")?.Value;
            if (key == null)
            {
                if (value is not ResourceDictionary merged)
                    throw Error(element, $"<{element.Name.LocalName}> in a ResourceDictionary needs an x:Key.");
                dictionary.MergedDictionaries.Add(merged);
            }
            else if (dictionary.ContainsKey(key))
                throw Error(element, $"The resource key '{key}' is used twice.");
            else
                dictionary.Add(key, value);
        }

        /// <summary>A property element: each value is applied as soon as it is built (so that a later item finds the resources of an
        /// earlier one), to the target's property or, for an attached property, through its owner.</summary>
        void ApplyPropertyElement(object target, XElement element, Parents parents, Dictionary<string, object> names)
        {
            string local = element.Name.LocalName;
            int dot = local.LastIndexOf('.');
            var owner = ResolveType(element.Name.Namespace, local[..dot], null, element);
            string name = local[(dot + 1)..];
            bool attached = !owner.IsInstanceOfType(target);
            foreach (var child in element.Elements())
                if (Build(child, parents, names) is var value && value != NoValue)
                {
                    if (attached)
                        SetAttached(owner, name, target, value, child);
                    else
                        SetOrAdd(target, name, value, child);
                }
        }

        object BuildTemplate(XElement element, Parents parents)
        {
            var content = element.Elements().ToList();
            if (content.Count != 1)
                throw Error(element, "A DataTemplate holds one element.");
            return new DataTemplate(() =>
            {
                var names = new Dictionary<string, object>();
                var value = Build(content[0], parents, names);
                if (value is Element root)
                    foreach (var (name, named) in names)
                        (root.NameScope ??= new Dictionary<string, object>())[name] = named;
                return value;
            });
        }

        #endregion

        #region Attributes and properties

        void ApplyAttribute(object target, XAttribute attribute, Parents parents)
        {
            string name = attribute.Name.LocalName;
            var type = target.GetType();
            if (!name.Contains('.') && type.GetEvent(name) is { } eventInfo)
            {
                Wire(target, eventInfo, attribute.Value, attribute);
                return;
            }
            var value = Evaluate(attribute.Value, attribute.Parent, attribute, parents);
            if (value == NoValue)
                return;
            if (name.Contains('.'))
            {
                int dot = name.LastIndexOf('.');
                var ns = attribute.Name.Namespace == XNamespace.None ? attribute.Parent!.GetDefaultNamespace() : attribute.Name.Namespace;
                var owner = TryResolveType(ns, name[..dot], null);
                if (owner == null)
                    return;
                if (owner.IsInstanceOfType(target))
                    SetMember(target, name[(dot + 1)..], value, attribute);
                else
                    SetAttached(owner, name[(dot + 1)..], target, value, attribute);
                return;
            }
            if (target is ResourceDictionary dictionary && name == "Source")
            {
                LoadSource(dictionary, attribute.Value, parents, attribute);
                return;
            }
            SetMember(target, name, value, attribute);
        }

        void Wire(object target, EventInfo eventInfo, string handlerName, IXmlLineInfo position)
        {
            if (_classType == null || _root == null)
                throw Error(position, $"The event {eventInfo.Name} needs an x:Class holding the handler {handlerName}.");
            MethodInfo method = null;
            for (var type = _classType; type != null && method == null; type = type.BaseType)
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == handlerName && m.GetParameters().Length == 2);
            if (method == null)
                throw Error(position, $"No handler {handlerName} for the event {eventInfo.Name} in {_classType.FullName}.");
            var handler = Delegate.CreateDelegate(eventInfo.EventHandlerType!, _root, method, false);
            if (handler == null)
                throw Error(position, $"The handler {handlerName} does not fit the event {eventInfo.Name} ({eventInfo.EventHandlerType}).");
            eventInfo.AddEventHandler(target, handler);
        }

        static PropertyInfo FindProperty(Type type, string name) =>
            s_properties.GetOrAdd((type, name), key =>
            {
                for (var t = key.Type; t != null; t = t.BaseType)
                    if (t.GetProperty(key.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is { } property)
                        return property;
                return null;
            });

        /// <summary>The type's static XProperty field, else a BindableProperty of the type named X.</summary>
        static BindableProperty FindBindableProperty(Type type, string name) =>
            s_bindables.GetOrAdd((type, name), key =>
            {
                if (!typeof(BindableObject).IsAssignableFrom(key.Type))
                    return null;
                var fields = key.Type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                    .Where(f => f.FieldType == typeof(BindableProperty)).ToList();
                return (fields.FirstOrDefault(f => f.Name == key.Name + "Property")?.GetValue(null)
                    ?? fields.Select(f => f.GetValue(null)).FirstOrDefault(p => ((BindableProperty)p)?.PropertyName == key.Name)) as BindableProperty;
            });

        /// <summary>Sets a property to a value (a string to convert, an object, or a Binding); a property the type does not hold is ignored.</summary>
        void SetMember(object target, string name, object value, IXmlLineInfo position)
        {
            var type = target.GetType();
            var bindable = FindBindableProperty(type, name);
            // A name with neither a BindableProperty nor a CLR property leaves both null, so
            // nothing is set and no error is raised. MAUI's loader reports such an attribute as a
            // XamlParseException.
            var property = bindable == null ? FindProperty(type, name) : null;
            try
            {
                if (value is Binding binding)
                {
                    if (bindable != null)
                        ((BindableObject)target).SetBinding(bindable, binding);
                    else if (property != null)
                        throw Error(position, $"{type.Name}.{name} is not a bindable property: it cannot take a Binding.");
                }
                else if (bindable != null)
                    ((BindableObject)target).SetValue(bindable, Coerce(value, bindable.ReturnType, position));
                else if (property is { CanWrite: true })
                    property.SetValue(target, Coerce(value, property.PropertyType, position));
                else if (property != null)
                    throw Error(position, $"{type.Name}.{name} cannot be set.");
            }
            catch (Exception e) when (e is not XamlParseException)
            {
                var cause = e is TargetInvocationException { InnerException: { } inner } ? inner : e;
                throw Error(position, $"Setting {type.Name}.{name} failed: {cause.Message}", cause);
            }
        }

        /// <summary>An attached property: the owner's static SetX(target, value), else its XProperty; otherwise ignored.</summary>
        void SetAttached(Type owner, string name, object target, object value, IXmlLineInfo position)
        {
            var bindable = owner.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;
            if (value is Binding binding)
            {
                if (bindable != null && target is BindableObject bindableTarget)
                    bindableTarget.SetBinding(bindable, binding);
                return;
            }
            var setter = owner.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "Set" + name && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType.IsInstanceOfType(target));
            if (setter != null)
                setter.Invoke(null, new[] { target, Coerce(value, setter.GetParameters()[1].ParameterType, position) });
            else if (bindable != null && target is BindableObject bindableTarget)
                bindableTarget.SetValue(bindable, Coerce(value, bindable.ReturnType, position));
        }

        void LoadSource(ResourceDictionary dictionary, string source, Parents parents, IXmlLineInfo position)
        {
            string folder = _file.Contains('/') ? _file[..(_file.LastIndexOf('/') + 1)] : string.Empty;
            var candidates = source.StartsWith('/') ? new[] { Normalize(source) } : new[] { Normalize(folder + source), Normalize(source) };
            foreach (var id in candidates.Distinct())
            {
                var loader = new XamlLoader(_assembly, null, null, id);
                if (loader.Read(id) is not { } document)
                    continue;
                loader.Fill(dictionary, document.Root, parents, new Dictionary<string, object>());
                return;
            }
            throw Error(position, $"ResourceDictionary Source '{source}': no embedded resource {string.Join(" or ", candidates.Distinct())}.");
        }

        static string Normalize(string path)
        {
            var parts = new List<string>();
            foreach (var part in path.Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries))
                if (part == "..")
                    parts.RemoveAt(parts.Count - 1);
                else if (part != ".")
                    parts.Add(part);
            return string.Join('/', parts);
        }

        #endregion

        #region Markup extensions

        object Evaluate(string text, XElement context, IXmlLineInfo position, Parents parents)
        {
            if (!text.StartsWith('{'))
                return text;
            int index = 0;
            var markup = ParseMarkup(text, ref index, position);
            return Provide(markup, context, position, parents);
        }

        Markup ParseMarkup(string text, ref int i, IXmlLineInfo position)
        {
            i++; // '{'
            int start = i;
            while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] is not ('}' or ','))
                i++;
            var markup = new Markup(text[start..i], new List<(string, object)>());
            while (true)
            {
                SkipSpaces(text, ref i);
                if (i >= text.Length)
                    throw Error(position, $"Unclosed markup extension: {text}");
                if (text[i] == '}')
                {
                    i++;
                    return markup;
                }
                if (text[i] == ',')
                {
                    i++;
                    SkipSpaces(text, ref i);
                }
                string key = null;
                int keyEnd = i;
                while (keyEnd < text.Length && (char.IsLetterOrDigit(text[keyEnd]) || text[keyEnd] is '_' or ':' or '.'))
                    keyEnd++;
                int afterKey = keyEnd;
                SkipSpaces(text, ref afterKey);
                if (keyEnd > i && afterKey < text.Length && text[afterKey] == '=')
                {
                    key = text[i..keyEnd];
                    i = afterKey + 1;
                    SkipSpaces(text, ref i);
                }
                markup.Args.Add((key, ParseValue(text, ref i, position)));
            }
        }

        /// <summary>A nested markup extension, a 'quoted' text (e.g. a StringFormat) or a text up to the next ',' or '}'.</summary>
        object ParseValue(string text, ref int i, IXmlLineInfo position)
        {
            if (i < text.Length && text[i] == '{')
                return ParseMarkup(text, ref i, position);
            if (i < text.Length && text[i] == '\'')
            {
                int end = text.IndexOf('\'', i + 1);
                if (end < 0)
                    throw Error(position, $"Unclosed quote: {text}");
                var quoted = text[(i + 1)..end];
                i = end + 1;
                return quoted;
            }
            int start = i;
            while (i < text.Length && text[i] is not (',' or '}'))
                i++;
            return text[start..i].Trim();
        }

        static void SkipSpaces(string text, ref int i)
        {
            while (i < text.Length && char.IsWhiteSpace(text[i]))
                i++;
        }

        object Provide(Markup markup, XElement context, IXmlLineInfo position, Parents parents)
        {
            object Arg(string key) => markup.Args.FirstOrDefault(a => a.Key == key).Value;
            object Value(object arg) => arg is Markup nested ? Provide(nested, context, position, parents) : arg;
            string Positional() => (string)Arg(null);

            string name = markup.Name;
            if (name.Contains(':'))
            {
                if (context.GetNamespaceOfPrefix(name[..name.IndexOf(':')]) != X)
                    throw Error(position, $"Unknown markup extension {{{name}}}.");
                name = name[(name.IndexOf(':') + 1)..];
            }
            // This stub knows only these six markup extensions. DynamicResource, x:Reference,
            // x:Type, x:Null and AppThemeBinding, which MAUI provides, fall through to the default
            // and throw a XamlParseException.
            switch (name)
            {
                case "Binding":
                    var binding = new Binding();
                    foreach (var (key, arg) in markup.Args)
                    {
                        var value = Value(arg);
                        switch (key)
                        {
                            case null: binding.Path = (string)value; break;
                            case "Mode": binding.Mode = Enum.Parse<BindingMode>((string)value, true); break;
                            case "Converter": binding.Converter = value as IValueConverter ?? throw Error(position, $"{value} is not an IValueConverter."); break;
                            case "StringFormat": binding.StringFormat = (string)value; break;
                            // Only Path, Mode, Converter and StringFormat are read here.
                            // ConverterParameter, Source and the other Binding settings that MAUI
                            // accepts end in this XamlParseException.
                            default: throw Error(position, $"Binding has no {key}.");
                        }
                    }
                    return binding;
                case "StaticResource":
                    string resourceKey = Positional();
                    return TryFindResource(resourceKey, parents, out var resource)
                        ? resource
                        : throw Error(position, $"StaticResource not found for key '{resourceKey}'.");
                case "Static":
                    return ResolveStatic(Positional(), context, position);
                case "OnPlatform":
                    return Value(Arg(Devices.DeviceInfo.Platform.ToString()) ?? Arg("Default") ?? NoValue);
                case "OnIdiom":
                    return Value(Arg(Devices.DeviceInfo.Idiom.ToString()) ?? Arg("Default") ?? NoValue);
                case "DataTemplate":
                    var templateType = ResolveTypeName(Positional(), context, position);
                    return new DataTemplate(() => Create(templateType, position));
                default:
                    throw Error(position, $"Unknown markup extension {{{markup.Name}}}.");
            }
        }

        /// <summary>A key in the XAML parents' resources (innermost first), then in the application's.</summary>
        static bool TryFindResource(string key, Parents parents, out object value)
        {
            for (var parent = parents; parent != null; parent = parent.Next)
            {
                var dictionary = parent.Value switch
                {
                    ResourceDictionary d => d,
                    VisualElement { HasResources: true } element => element.Resources,
                    Application application => application.Resources,
                    _ => null,
                };
                if (dictionary != null && dictionary.TryGetValue(key, out value))
                    return true;
            }
            value = null;
            return Application.Current?.Resources.TryGetValue(key, out value) == true;
        }

        object ResolveStatic(string member, XElement context, IXmlLineInfo position)
        {
            int dot = member.LastIndexOf('.');
            if (dot < 0)
                throw Error(position, $"x:Static {member}: expected Type.Member.");
            var type = ResolveTypeName(member[..dot], context, position);
            string name = member[(dot + 1)..];
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            if (type.GetField(name, flags) is { } field)
                return field.GetValue(null);
            if (type.GetProperty(name, flags) is { } property)
                return property.GetValue(null);
            throw Error(position, $"x:Static: {type.FullName} has no static member {name}.");
        }

        #endregion

        #region Types

        Type ResolveElementType(XElement element)
        {
            Type[] typeArguments = element.Attribute(X + "TypeArguments")?.Value.Split(',')
                .Select(name => ResolveTypeName(name.Trim(), element, element)).ToArray();
            return ResolveType(element.Name.Namespace, element.Name.LocalName, typeArguments, element);
        }

        Type ResolveTypeName(string qualifiedName, XElement context, IXmlLineInfo position)
        {
            int colon = qualifiedName.IndexOf(':');
            var ns = colon < 0 ? context.GetDefaultNamespace() : context.GetNamespaceOfPrefix(qualifiedName[..colon])
                ?? throw Error(position, $"The xmlns prefix of {qualifiedName} is not declared.");
            return ResolveType(ns, qualifiedName[(colon + 1)..], null, position);
        }

        Type ResolveType(XNamespace ns, string name, Type[] typeArguments, IXmlLineInfo position) =>
            TryResolveType(ns, name, typeArguments)
            ?? throw Error(position, $"Type {name} not found in xmlns {ns.NamespaceName}.");

        Type TryResolveType(XNamespace ns, string name, Type[] typeArguments)
        {
            // Only x:Single and x:Double resolve here, so an element or type argument naming
            // another XAML 2009 type such as x:String or x:Int32 gets null and fails as a type
            // that is not found, whereas MAUI's loader knows those types.
            if (ns == X)
                return s_xTypes.GetValueOrDefault(name);
            string uri = ns.NamespaceName;
            string key = $"{uri}|{name}|{string.Join(",", typeArguments?.Select(t => t.FullName) ?? Array.Empty<string>())}";
            if (s_types.TryGetValue(key, out var cached))
                return cached;
            var assemblies = Assemblies();
            IEnumerable<string> clrNamespaces =
                uri.StartsWith("clr-namespace:") ? new[] { uri["clr-namespace:".Length..].Split(';')[0].Trim() }
                : uri.StartsWith("using:") ? new[] { uri["using:".Length..].Trim() }
                : assemblies.SelectMany(a => a.GetCustomAttributes<XmlnsDefinitionAttribute>()).Where(d => d.XmlNamespace == uri).Select(d => d.ClrNamespace).Distinct();
            string clrName = typeArguments == null ? name : $"{name}`{typeArguments.Length}";
            foreach (var clrNamespace in clrNamespaces)
                foreach (var assembly in assemblies)
                    if (assembly.GetType($"{clrNamespace}.{clrName}") is { } type)
                        return s_types[key] = typeArguments == null ? type : type.MakeGenericType(typeArguments);
            return null;
        }

        /// <summary>The XAML's assembly, what it references (loaded here), and every other loaded assembly of its load context.</summary>
        List<Assembly> Assemblies()
        {
            if (s_referencesLoaded.TryAdd(_assembly, true))
                foreach (var reference in _assembly.GetReferencedAssemblies())
                {
                    try { Assembly.Load(reference); }
                    catch (Exception e) when (e is System.IO.IOException or BadImageFormatException) { }
                }
            // The XAML's own load context first (a host may load the app more than once, each in its own context), then the default one.
            var context = AssemblyLoadContext.GetLoadContext(_assembly) ?? AssemblyLoadContext.Default;
            return new[] { _assembly }.Concat(context.Assemblies).Concat(AssemblyLoadContext.Default.Assemblies)
                .Where(a => !a.IsDynamic).DistinctBy(a => a.GetName().Name).ToList();
        }

        #endregion

        #region Conversion

        /// <summary>Makes a value fit a property type: strings are converted, other values cast or implicitly converted.</summary>
        object Coerce(object value, Type type, IXmlLineInfo position)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text && target != typeof(string) && target != typeof(object))
                return TryConvert(text, target, position, out var converted)
                    ? converted
                    : throw Error(position, $"Cannot convert \"{text}\" into {type.Name}.");
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (ImplicitConversion(value.GetType(), target) is { } conversion)
                return conversion.Invoke(null, new[] { value });
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target) && !target.IsEnum)
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            throw Error(position, $"Cannot use a {value.GetType().Name} as {type.Name}.");
        }

        static MethodInfo ImplicitConversion(Type from, Type to) =>
            to.GetMethods(BindingFlags.Public | BindingFlags.Static).Concat(from.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == to && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));

        /// <summary>Converts XAML text into a type; false when the type has no text form.</summary>
        bool TryConvert(string text, Type type, IXmlLineInfo position, out object result)
        {
            string value = text.Trim();
            double[] Numbers() => value.Split(',').Select(n => double.Parse(n.Trim(), CultureInfo.InvariantCulture)).ToArray();
            try
            {
                result = type switch
                {
                    _ when type == typeof(string) || type == typeof(object) => text,
                    { IsEnum: true } => Enum.Parse(type, value.Replace('|', ','), true),
                    _ when type.IsPrimitive || type == typeof(decimal) => Convert.ChangeType(value, type, CultureInfo.InvariantCulture),
                    _ when type == typeof(Color) => Color.Parse(value),
                    _ when type == typeof(Brush) || type == typeof(SolidColorBrush) => new SolidColorBrush(Color.Parse(value)),
                    _ when type == typeof(Thickness) => Numbers() switch
                    {
                        [var all] => new Thickness(all),
                        [var horizontal, var vertical] => new Thickness(horizontal, vertical),
                        [var left, var top, var right, var bottom] => new Thickness(left, top, right, bottom),
                        _ => throw new FormatException("expected 1, 2 or 4 numbers"),
                    },
                    _ when type == typeof(CornerRadius) => Numbers() switch
                    {
                        [var all] => new CornerRadius(all),
                        [var topLeft, var topRight, var bottomLeft, var bottomRight] => new CornerRadius(topLeft, topRight, bottomLeft, bottomRight),
                        _ => throw new FormatException("expected 1 or 4 numbers"),
                    },
                    _ when type == typeof(LayoutOptions) => typeof(LayoutOptions).GetField(value, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                        ?? throw new FormatException("not a LayoutOptions name"),
                    _ when type == typeof(FlexBasis) => FlexBasis.Parse(value),
                    _ when ImplicitConversion(typeof(string), type) is { } fromString => fromString.Invoke(null, new object[] { text }),
                    _ => NoValue,
                };
            }
            catch (Exception e) when (e is not XamlParseException)
            {
                throw Error(position, $"Cannot convert \"{text}\" into {type.Name}: {e.Message}", e);
            }
            if (result == NoValue)
            {
                result = null;
                return false;
            }
            return true;
        }

        #endregion
    }
}
