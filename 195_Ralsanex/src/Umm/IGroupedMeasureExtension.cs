using System;

namespace Ralsanex.Umm
{
    /// <summary>
    /// Grouped measurements extension.
    /// </summary>
    internal interface IGroupedMeasureExtension
    {
        /// <summary>
        /// Group Uid.
        /// </summary>
        Guid GroupUid { get; }
    }
}
