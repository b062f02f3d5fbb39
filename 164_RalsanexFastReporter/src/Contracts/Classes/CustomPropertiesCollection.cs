using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Named values that a plug-in keeps on a file or measurement (for example "IsBdrMeasurement");
    /// Add replaces a value already there.
    /// </summary>
    public class CustomPropertiesCollection
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public int Count => properties.Count;
        public ICollection<string> Keys => properties.Keys;
        public ICollection<object> Values => properties.Values;

        public object this[string name]
        {
            get { return properties[name]; }
            set { properties[name] = value; }
        }

        public void Add(string name, object value)
        {
            properties[name] = value;
        }

        public bool Contains(string name)
        {
            return properties.ContainsKey(name);
        }

        public bool Remove(string name)
        {
            return properties.Remove(name);
        }

        /// <summary>
        /// The value under that name when it is of type T.
        /// </summary>
        public bool TryGet<T>(string name, out T value)
        {
            object stored;
            if (properties.TryGetValue(name, out stored) && stored is T typed)
            {
                value = typed;
                return true;
            }

            value = default(T);
            return false;
        }
    }
}
