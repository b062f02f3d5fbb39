/*
 * Stores property values in a dictionary keyed by the calling member's name, and raises
 * PropertyChanged when Set stores a changed value. Derived data classes route their property
 * accessors through Get and Set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ralsanex.Ppm.Common;

namespace Ralsanex.Ppm.Data
{
	public abstract class BindableObject : INotifyPropertyChanged
	{
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected T Get<T>([CallerMemberName] string propertyName = null)
		{
			return (T)_properties.FindOrCreate(propertyName, () => default(T));
		}

		protected T Get<T>(Func<T> factory, [CallerMemberName] string propertyName = null)
		{
			return (T)_properties.FindOrCreate(propertyName, () => factory());
		}

		protected void Set<T>(T value, [CallerMemberName] string propertyName = null)
		{
			object oldValue;
			_properties.TryGetValue(propertyName, out oldValue);
			// The value is stored before notifying, so handlers that read the property see the new
			// value.
			_properties[propertyName] = value;

			// A missing or null old value always raises; otherwise the default comparer decides,
			// so setting 5 over a stored 5 raises nothing.
			if (oldValue == null || !EqualityComparer<T>.Default.Equals((T)oldValue, value))
			{
				OnPropertyChanged(propertyName);
			}
		}

		protected void DisposeProperties()
		{
			// Disposes every stored value that implements IDisposable and skips the rest.
			foreach (var pair in _properties)
			{
				(pair.Value as IDisposable)?.Dispose();
			}
		}
	}
}
