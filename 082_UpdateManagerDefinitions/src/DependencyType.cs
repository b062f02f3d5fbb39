using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Defines the Depency Type
    /// </summary>
    public enum DependencyType
    {
        /// <summary>
        /// Hard Dependency
        /// </summary>
        Hard,
        /// <summary>
        /// Sits between Hard and Soft, so the order of the members, and their numeric values,
        /// places it between the two.
        /// </summary>
        Soft_Hard,
        /// <summary>
        /// Soft Dependency
        /// </summary>
        Soft
    }
}
