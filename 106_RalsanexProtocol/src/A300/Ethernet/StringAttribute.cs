using System;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Names the localized label key of an enum member (the throughput unit enums).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false)]
    public sealed class StringAttribute : Attribute
    {
        private readonly string m_key;

        public StringAttribute(string key)
        {
            m_key = key;
        }

        public string Key
        {
            get { return m_key; }
        }
    }
}
