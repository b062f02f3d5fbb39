/*
 * Declares an empty sealed marker attribute with no data; with no AttributeUsage of its own, it
 * can be applied to any target.
 */
using System;

namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
