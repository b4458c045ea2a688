// Stand-in for Microsoft.Maui.Controls.Binding / IValueConverter (MAUI is not served here): a binding follows its path on the
// BindingContext (or its Source) through INotifyPropertyChanged, applies its converter and StringFormat, and in TwoWay mode writes back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;

namespace Microsoft.Maui.Controls
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null,
            object converterParameter = null, string stringFormat = null, object source = null)
        {
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; } = ".";
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
    }

    /// <summary>A binding applied to one property of one target: listens to every object along the path.</summary>
    sealed class BindingExpression
    {
        readonly BindableObject _target;
        readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> _listeners = new();
        bool _removed;

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            _target = target;
            Property = property;
            Binding = binding;
            Mode = binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;
        }

        public BindableProperty Property { get; }
        public Binding Binding { get; }
        public BindingMode Mode { get; }

        string[] Parts => string.IsNullOrEmpty(Binding.Path) || Binding.Path == "." ? Array.Empty<string>() : Binding.Path.Split('.');

        object Root => Binding.Source ?? (Property == BindableObject.BindingContextProperty
            ? (_target as Element)?.Parent?.BindingContext
            : _target.BindingContext);

        /// <summary>Reads the path from the source and sets the target, listening to each step. A path that cannot be followed
        /// (no source yet, a null step, a missing member) gives the target its default value, without the converter.</summary>
        public void Apply()
        {
            Detach();
            object current = Root;
            bool resolved = current != null;
            var parts = Parts;
            for (int i = 0; i < parts.Length && resolved; i++)
            {
                Listen(current, parts[i]);
                resolved = TryReadMember(current, parts[i], out current, out _) && (current != null || i == parts.Length - 1);
            }
            _target.SetValueCore(Property, resolved ? ToTarget(current) : Property.DefaultValue);
        }

        /// <summary>The binding is taken off its target: it no longer listens nor applies.</summary>
        public void Remove()
        {
            _removed = true;
            Detach();
        }

        void Detach()
        {
            foreach (var (source, handler) in _listeners)
                source.PropertyChanged -= handler;
            _listeners.Clear();
        }

        void Listen(object source, string member)
        {
            if (source is not INotifyPropertyChanged notifier)
                return;
            PropertyChangedEventHandler handler = (_, e) =>
            {
                // a source may change on any thread: the target is updated on the main thread, as MAUI does
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == member)
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (!_removed)
                            Apply();
                    });
            };
            notifier.PropertyChanged += handler;
            _listeners.Add((notifier, handler));
        }

        object ToTarget(object value)
        {
            if (Binding.Converter != null)
                value = Binding.Converter.Convert(value, Property.ReturnType, Binding.ConverterParameter, CultureInfo.CurrentCulture);
            if (Binding.StringFormat != null && value != null)
                value = string.Format(CultureInfo.CurrentCulture, Binding.StringFormat, value);
            return value;
        }

        /// <summary>Writes the target's value back to the last member of the path (TwoWay).</summary>
        public void UpdateSource()
        {
            if (Mode != BindingMode.TwoWay)
                return;
            var parts = Parts;
            if (parts.Length == 0)
                return;
            object owner = Root;
            for (int i = 0; i < parts.Length - 1 && owner != null; i++)
                TryReadMember(owner, parts[i], out owner, out _);
            if (owner == null)
                return;
            TryReadMember(owner, parts[^1], out _, out var property);
            if (property == null || !property.CanWrite)
                return;
            object value = _target.GetValue(Property);
            if (Binding.Converter != null)
                value = Binding.Converter.ConvertBack(value, property.PropertyType, Binding.ConverterParameter, CultureInfo.CurrentCulture);
            try
            {
                property.SetValue(owner, ConvertTo(value, property.PropertyType));
            }
            catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException)
            {
                // a text that is not (yet) a number stays in the control, as MAUI does
            }
        }

        static bool TryReadMember(object source, string member, out object value, out PropertyInfo property)
        {
            property = source.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
            {
                value = property.GetValue(source);
                return true;
            }
            if (source is BindableObject bindable)
            {
                var field = source.GetType().GetField(member + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                if (field?.GetValue(null) is BindableProperty bp)
                {
                    value = bindable.GetValue(bp);
                    return true;
                }
            }
            value = null;
            return false;
        }

        /// <summary>Converts a bound value to the type of the property it goes into.</summary>
        internal static object ConvertTo(object value, Type type)
        {
            if (type == null || type == typeof(object))
                return value;
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (target.IsEnum)
                return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
            {
                if (value is string text && text.Length == 0)
                    return Activator.CreateInstance(target);
                return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            var implicitCast = target.GetMethod("op_Implicit", new[] { value.GetType() });
            if (implicitCast != null && implicitCast.ReturnType == target)
                return implicitCast.Invoke(null, new[] { value });
            return value;
        }
    }
}
