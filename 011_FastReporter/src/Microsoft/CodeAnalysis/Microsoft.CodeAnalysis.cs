using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Indicates that the compiler can emit this attribute if needed, but the attribute should not be exposed to source.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
