using System;

namespace Ralsanex.Protocol.Client.SonetSdh.Utilities
{
    /// <summary>
    /// Marks a member whose texts the localization pass leaves as they are.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationIgnoreAttribute : Attribute
    {
    }
}
