// Stand-in for System.DirectoryServices.PropertyCollection and PropertyValueCollection: named values.
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class PropertyCollection
    {
        private readonly Dictionary<string, PropertyValueCollection> values = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                PropertyValueCollection value;
                return values.TryGetValue(propertyName, out value) ? value : new PropertyValueCollection(null);
            }
        }

        internal void Set(string name, object value)
        {
            values[name] = new PropertyValueCollection(value);
        }
    }

    public class PropertyValueCollection
    {
        internal PropertyValueCollection(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }
}
