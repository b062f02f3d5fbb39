using System;

namespace Ralsanex.Protocol.CoverageAttributes
{
    /// <summary>
    /// Marks a type or member that coverage tools leave out; named CoverageExclude by the installers
    /// of this part (the global-namespace CoverageExcludeAttribute of 091 serves the rest).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
    public class CoverageExcludeAttribute : Attribute
    {
    }
}
