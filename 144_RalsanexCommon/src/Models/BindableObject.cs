/*
 * Base for observable models that keep property values in a dictionary keyed by property name,
 * which CallerMemberName fills from the calling property. Setters always store the value but raise
 * PropertyChanged only when it differs from the old one, optionally followed by events for
 * dependent properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ralsanex.Common.Collections;

namespace Ralsanex.Common.Models
{
    public abstract class BindableObject : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected T Get<T>([CallerMemberName] string propertyName = null)
        {
            // An unknown name yields default(T) through FindOrCreate; a stored value of another
            // type throws InvalidCastException.
            return (T) _properties.FindOrCreate(propertyName, () => default(T));
        }

        protected T Get<T>(Func<T> factory, [CallerMemberName] string propertyName = null)
        {
            return (T) _properties.FindOrCreate(propertyName, () => (object)factory());
        }

        protected bool Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            return InternalSet(value, propertyName);
        }

        /// <summary>
        /// Here propertyName must be passed; dependants are notified only when the main value
        /// changed.
        /// </summary>
        protected void Set<T>(T value, string propertyName, params string[] dependantPropertyNames)
        {
            if (InternalSet(value, propertyName))
            {
                foreach (var prop in dependantPropertyNames)
                {
                    OnPropertyChanged(prop);
                }
            }
        }

        private bool InternalSet<T>(T value, string propertyName)
        {
            _properties.TryGetValue(propertyName, out object oldValue);

            _properties[propertyName] = value;

            // A missing or null old value counts as a change and skips the cast, which would fail
            // for value types. Example: Set(5) twice raises one event, and the second call returns
            // false.
            if (oldValue == null || !EqualityComparer<T>.Default.Equals((T)oldValue, value))
            {
                this.OnPropertyChanged(propertyName);
                return true;
            }

            return false;
        }

        protected void DisposeProperties()
        {
            // Values stay in the dictionary after disposal.
            foreach (var prop in _properties)
            {
                (prop.Value as IDisposable)?.Dispose();
            }
        }
    }
}
