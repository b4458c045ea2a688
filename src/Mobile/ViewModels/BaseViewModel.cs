/*
 * Base for view models that keep property values in a dictionary keyed by the caller's member
 * name. PropertyChanged is raised only when a stored value really changes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VeldeLia.Mobile.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        readonly Dictionary<string, object> _properties = new();

        protected void SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            // The first write stores default(T) before comparing. So writing a default, such as
            // false for a bool, raises no event the first time.
            if (!(propertyName is null) && !_properties.ContainsKey(propertyName))
                _properties.Add(propertyName, default(T));
            T v = GetValue<T>(propertyName);
            if (!EqualityComparer<T>.Default.Equals(v, value))
            {
                _properties[propertyName] = value;
                OnPropertyChanged(propertyName);
            }
        }

        protected T GetValue<T>([CallerMemberName] string propertyName = null)
        {
            if (!(propertyName is null) && !_properties.ContainsKey(propertyName))
                return default(T);

            // The cast fails if the stored value is not a T.
            return (T)_properties[propertyName];
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
