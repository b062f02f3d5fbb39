using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Marks a class that talks to platform hardware and is left out of code coverage; it changes
    /// nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, Inherited = false)]
    public sealed class CodeCoverageExcludeAttribute : Attribute
    {
    }
}
