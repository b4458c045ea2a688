// Stand-in for MAUI's decoration and markup types that the XAML creates (LinearGradientBrush, GradientStop, Shadow, shapes and
// geometries, visual states and setters, OnPlatform/On/OnIdiom) - MAUI is not served here. They are created (so the XAML's
// types and resources are checked); nothing is drawn, and visual states have no effect. OnPlatform/OnIdiom pick the value for the current platform/idiom (DeviceInfo).
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Devices;

namespace Microsoft.Maui.Controls.Shapes
{
    public class Line : View { }

    public class RoundRectangle { }

    public class RoundRectangleGeometry { }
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

    /// <summary>Owner of the attached VisualStateGroups, which the XAML sets and nothing reads (visual states have no effect).</summary>
    public static class VisualStateManager
    {
    }

    public class VisualStateGroupList : List<VisualStateGroup> { }

    [ContentProperty(nameof(States))]
    public class VisualStateGroup
    {
        public IList<VisualState> States { get; } = new List<VisualState>();
    }

    /// <summary>Its setters (VisualState.Setters in the XAML) are made and dropped.</summary>
    public class VisualState { }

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

    /// <summary>The On entry of the current platform gives the value; with none, the property is left as it is.</summary>
    [ContentProperty(nameof(Platforms))]
    public class OnPlatform<T> : IChosenValue
    {
        public IList<On> Platforms { get; } = new List<On>();

        bool IChosenValue.TryChoose(out object value)
        {
            string platform = DeviceInfo.Platform.ToString();
            var on = Platforms.FirstOrDefault(p => p.Platform?.Split(',').Any(name => name.Trim() == platform) == true);
            value = on?.Value;
            return on != null;
        }
    }

    /// <summary>The value given for the current idiom, else Default; with neither, the property is left as it is (XAML) or gets
    /// the type's default (C#).</summary>
    public class OnIdiom<T> : IChosenValue
    {
        readonly Dictionary<string, T> _values = new();

        public T Phone { set => _values[nameof(Phone)] = value; }
        public T Tablet { set => _values[nameof(Tablet)] = value; }
        public T Default { set => _values[nameof(Default)] = value; }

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
