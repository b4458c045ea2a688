// Stand-in for MAUI's decoration and markup types that the XAML creates (LinearGradientBrush, GradientStop, Shadow, shapes and
// geometries, visual states and setters, OnPlatform/On/OnIdiom) - MAUI is not served here. They are created and kept; nothing
// is drawn, and visual states have no effect. OnPlatform/OnIdiom pick the value for the current platform/idiom (DeviceInfo).
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Devices;

namespace Microsoft.Maui.Controls.Shapes
{
    public abstract class Shape : View { }

    public class Line : Shape { }

    public class RoundRectangle : Shape { }

    public abstract class Geometry : BindableObject { }

    public class RoundRectangleGeometry : Geometry { }
}

namespace Microsoft.Maui.Controls
{
    public class GradientStop : Element { }

    [ContentProperty(nameof(GradientStops))]
    public class LinearGradientBrush : Brush
    {
        public IList<GradientStop> GradientStops { get; } = new List<GradientStop>();
    }

    public class Shadow : Element { }

    public static class VisualStateManager
    {
        public static readonly BindableProperty VisualStateGroupsProperty =
            BindableProperty.CreateAttached("VisualStateGroups", typeof(VisualStateGroupList), typeof(VisualStateManager));
    }

    public class VisualStateGroupList : List<VisualStateGroup> { }

    [ContentProperty(nameof(States))]
    public class VisualStateGroup
    {
        public IList<VisualState> States { get; } = new List<VisualState>();
    }

    [ContentProperty(nameof(Setters))]
    public class VisualState
    {
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter { }

    /// <summary>A value chosen by platform or idiom; the XAML loader puts the chosen value where the markup stands.</summary>
    interface IChosenValue
    {
        bool TryChoose(out object value);
    }

    public class On
    {
        /// <summary>One platform name, or several separated by commas.</summary>
        public string Platform { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty(nameof(Platforms))]
    public class OnPlatform<T> : IChosenValue
    {
        T _default;
        bool _hasDefault;

        public T Default { get => _default; set { _default = value; _hasDefault = true; } }
        public IList<On> Platforms { get; } = new List<On>();

        bool IChosenValue.TryChoose(out object value)
        {
            string platform = DeviceInfo.Platform.ToString();
            var on = Platforms.FirstOrDefault(p => p.Platform?.Split(',').Any(name => name.Trim() == platform) == true);
            value = on != null ? on.Value : _default;
            return on != null || _hasDefault;
        }
    }

    public class OnIdiom<T> : IChosenValue
    {
        readonly Dictionary<string, T> _values = new();

        public T Phone { get => Get(nameof(Phone)); set => _values[nameof(Phone)] = value; }
        public T Tablet { get => Get(nameof(Tablet)); set => _values[nameof(Tablet)] = value; }
        public T Desktop { get => Get(nameof(Desktop)); set => _values[nameof(Desktop)] = value; }
        public T Default { get => Get(nameof(Default)); set => _values[nameof(Default)] = value; }

        T Get(string idiom) => _values.TryGetValue(idiom, out var value) ? value : default;

        bool Choose(out T value) =>
            _values.TryGetValue(DeviceInfo.Idiom.ToString(), out value) || _values.TryGetValue(nameof(Default), out value);

        bool IChosenValue.TryChoose(out object value)
        {
            bool chosen = Choose(out var typed);
            value = typed;
            return chosen;
        }

        public static implicit operator T(OnIdiom<T> onIdiom) => onIdiom.Choose(out var value) ? value : default;
    }
}
