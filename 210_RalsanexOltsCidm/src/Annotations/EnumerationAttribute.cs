using System;

namespace Ralsanex.Kernos.Annotations
{
    /// <summary>
    /// Documents the values a property of the exchange data model may take, as the texts the schema lists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumerationAttribute : Attribute
    {
        public EnumerationAttribute(params string[] values)
        {
            this.Values = values;
        }

        public string[] Values { get; private set; }
    }
}
