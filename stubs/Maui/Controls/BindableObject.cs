// Stand-in for Microsoft.Maui.Controls.BindableObject / BindableProperty (MAUI is not served here): bindable values with defaults
// and change callbacks, bindings, and the BindingContext that children inherit from their parent.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Dispatching;

namespace Microsoft.Maui.Controls
{
    /// <summary>
    /// Only three modes exist here; MAUI's BindingMode also has OneWayToSource and OneTime.
    /// </summary>
    public enum BindingMode { Default, TwoWay, OneWay }

    public sealed class BindableProperty
    {
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

        BindableProperty() { }

        public string PropertyName { get; private set; }
        public Type ReturnType { get; private set; }
        public object DefaultValue { get; private set; }
        public BindingMode DefaultBindingMode { get; private set; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; private set; }

        /// <summary>
        /// The declaringType argument is ignored. MAUI's Create also takes validateValue,
        /// propertyChanging, coerceValue and defaultValueCreator, which this stub does not offer.
        /// </summary>
        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
        {
            if (defaultValue == null && returnType.IsValueType)
                defaultValue = Activator.CreateInstance(returnType);
            return new BindableProperty
            {
                PropertyName = propertyName,
                ReturnType = returnType,
                DefaultValue = defaultValue,
                DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode,
                PropertyChanged = propertyChanged,
            };
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null) =>
            Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged);
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject), null, BindingMode.OneWay,
                (bindable, oldValue, newValue) => bindable.BindingContextHasChanged());

        readonly Dictionary<BindableProperty, object> _values = new();
        readonly Dictionary<BindableProperty, BindingExpression> _bindings = new();
        bool _bindingContextSetExplicitly;

        /// <summary>
        /// No PropertyChanging event is raised here, unlike MAUI's BindableObject, which raises it
        /// before each change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The dispatcher of the main (UI) thread.</summary>
        public IDispatcher Dispatcher => MainDispatcher.Instance;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set
            {
                _bindingContextSetExplicitly = true;
                SetValue(BindingContextProperty, value);
            }
        }

        public object GetValue(BindableProperty property) =>
            _values.TryGetValue(property, out var value) ? value : property.DefaultValue;

        /// <summary>Sets a value as code or XAML does: a OneWay binding on the property is dropped, a TwoWay one pushes the value back
        /// (before the change callbacks run, so that a handler of e.g. TextChanged already finds the new value in its view model).</summary>
        public void SetValue(BindableProperty property, object value)
        {
            if (_bindings.TryGetValue(property, out var expression) && expression.Mode == BindingMode.OneWay)
            {
                RemoveBinding(property);
                expression = null;
            }
            SetValueCore(property, value, expression);
        }

        internal void SetValueCore(BindableProperty property, object value, BindingExpression fromTarget = null)
        {
            value = BindingExpression.ConvertTo(value, property.ReturnType);
            var old = GetValue(property);
            if (Equals(old, value))
                return;
            _values[property] = value;
            fromTarget?.UpdateSource();
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, old, value);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            RemoveBinding(targetProperty);
            // Any binding other than Binding, such as MultiBinding, fails this cast with
            // InvalidCastException, whereas MAUI accepts every BindingBase.
            var expression = new BindingExpression(this, targetProperty, (Binding)binding);
            _bindings[targetProperty] = expression;
            expression.Apply();
        }

        void RemoveBinding(BindableProperty property)
        {
            if (_bindings.Remove(property, out var expression))
                expression.Remove();
        }

        /// <summary>Gives a child the BindingContext of its parent, unless the child has one of its own.</summary>
        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            if (bindable._bindings.TryGetValue(BindingContextProperty, out var expression))
                expression.Apply();
            else if (!bindable._bindingContextSetExplicitly)
                bindable.SetValueCore(BindingContextProperty, value);
        }

        void BindingContextHasChanged()
        {
            foreach (var expression in new List<BindingExpression>(_bindings.Values))
                if (expression.Property != BindingContextProperty || expression.Binding.Source != null)
                    expression.Apply();
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged() { }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path) =>
            self.SetBinding(targetProperty, new Binding(path));
    }
}
