using System;

namespace Ralsanex.Olts.Cidm
{
    // Written from its callers: the classes of the CIDM data model carry [Description] with neither
    // System.ComponentModel nor another namespace declaring it imported.

    /// <summary>
    /// Documents a class or a property of the exchange data model (metadata read by schema tools).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
            this.Description = description;
        }

        public string Description { get; private set; }
    }
}
