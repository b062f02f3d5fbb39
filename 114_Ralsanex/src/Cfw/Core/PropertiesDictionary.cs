/*
 * Exposes the public properties of one object as a string-keyed dictionary through reflection. The
 * constructor walks the properties of the given type. For each one it builds a GenericProperty
 * bound to the instance and stores a getter delegate. It also stores a setter delegate, but only
 * when the property can be written. Reads through TryGetValue or the indexer call the getter at
 * that moment, so they see the property's current value. Writes through the indexer go to the
 * setter map, and ContainsKey, Keys and Count are all answered from the getter map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Cfw.Core
{
    /// <summary>
    /// Utility class that represent a dictionary (public properties).
    /// </summary>
    public class PropertiesDictionary : IDictionary<string, object>
    {
        /// <summary>
        /// Holds an entry for every included property, keyed by property name, so it defines which
        /// keys the dictionary reports.
        /// </summary>
        private Dictionary<string, GetValue> getProperties = new Dictionary<string, GetValue>();
        /// <summary>
        /// Holds only writable properties, so a name missing here but present in the getter map
        /// marks a read-only property.
        /// </summary>
        private Dictionary<string, SetValue> setProperties = new Dictionary<string, SetValue>();

        /// <summary>
        /// Initialize the dictionary.
        /// </summary>
        public PropertiesDictionary(Type type, object instance)
        {
            // The delegates are bound to the given instance, so the type passed in must be one
            // whose properties can be read on that instance.
            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                // Only properties whose declaring type is exactly BaseConfig are left out;
                // properties declared by derived types are kept.
                if (!propertyInfo.DeclaringType.Equals(typeof(BaseConfig)))
                {
                    GetValue getValue;
                    SetValue setValue;
                    CreateDelegates(instance, propertyInfo, out getValue, out setValue);

                    // Dictionary.Add throws if the same property name is met twice.
                    getProperties.Add(propertyInfo.Name, getValue);
                    // CreateDelegates leaves setValue null for properties without a setter, so
                    // those never get a setter entry.
                    if (setValue != null)
                        setProperties.Add(propertyInfo.Name, setValue);
                }
            }
        }

        #region IDictionary<string,object> Members

        void IDictionary<string, object>.Add(string key, object value)
        {
            throw new NotImplementedException();
        }

        bool IDictionary<string, object>.ContainsKey(string key)
        {
            // Read-only properties count as keys here, because the lookup uses the getter map.
            return getProperties.ContainsKey(key);
        }

        ICollection<string> IDictionary<string, object>.Keys
        {
            get { return getProperties.Keys; }
        }

        bool IDictionary<string, object>.Remove(string key)
        {
            throw new NotImplementedException();
        }

        bool IDictionary<string, object>.TryGetValue(string key, out object value)
        {
            GetValue del;
            // When the key is absent, TryGetValue leaves del null, which makes the method return
            // false with a null value.
            getProperties.TryGetValue(key, out del);
            if (del != null)
            {
                // The getter runs on every lookup, so the returned value is read live from the
                // instance and is not cached.
                value = del();
                return true;
            }

            value = null;
            return false;
        }

        ICollection<object> IDictionary<string, object>.Values
        {
            get { throw new NotImplementedException(); }
        }

        object IDictionary<string, object>.this[string key]
        {
            get
            {
                // A key that is not a known property fails here before the getter map is indexed.
                if (!getProperties.ContainsKey(key))
                    throw new KeyNotFoundException();

                GetValue del = getProperties[key];
                return del();
            }

            set
            {
                // An unknown key and a read-only key both end up here, so a write to a missing
                // name raises CfwException rather than KeyNotFoundException.
                if (!setProperties.ContainsKey(key))
                    throw new CfwException(null, Ralsanex.Cfw.Properties.Resources.ReadOnlyProperty);

                SetValue del = setProperties[key];
                // The value is handed straight to PropertyInfo.SetValue, so a value of the wrong
                // type fails inside reflection.
                del(value);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,object>> Members

        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item)
        {
            throw new NotImplementedException();
        }

        void ICollection<KeyValuePair<string, object>>.Clear()
        {
            throw new NotImplementedException();
        }

        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
        {
            throw new NotImplementedException();
        }

        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        int ICollection<KeyValuePair<string, object>>.Count
        {
            // Counts every included property, whether it is writable or not.
            get { return getProperties.Count; }
        }

        bool ICollection<KeyValuePair<string, object>>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,object>> Members

        IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            return (IEnumerator<KeyValuePair<string, object>>)dict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (new ArrayList()).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// The getter is always created; the setter is created only when propertyInfo.CanWrite is
        /// true.
        /// </summary>
        private static void CreateDelegates(object instance, PropertyInfo propertyInfo, out GetValue getValue, out SetValue setValue)
        {
            // Both delegates share this one wrapper, which holds the instance and the
            // PropertyInfo.
            GenericProperty genericProperty = new GenericProperty(instance, propertyInfo);

            getValue = new GetValue(genericProperty.Get);

            if (propertyInfo.CanWrite)
                setValue = new SetValue(genericProperty.Set);
            else
                setValue = null;
        }

        /// <summary>
        /// Accessor for one property of an instance.
        /// </summary>
        internal class GenericProperty
        {
            private object instance;
            private PropertyInfo propertyInfo;

            internal GenericProperty(object instance, PropertyInfo propertyInfo)
            {
                this.instance = instance;
                this.propertyInfo = propertyInfo;
            }

            internal object Get()
            {
                // The null argument means no index values are passed to the property.
                return propertyInfo.GetValue(instance, null);
            }

            internal void Set(object value)
            {
                propertyInfo.SetValue(instance, value, null);
            }
        }

        private delegate object GetValue();
        private delegate void SetValue(object pValue);
    }
}
