using System.Collections.ObjectModel;

namespace Ralsanex.Umm
{
    /// <summary>
    /// Custom fields.
    /// </summary>
    internal interface ICustomFields
    {
        /// <summary>
        /// Custom fields.
        /// </summary>
        ReadOnlyCollection<ICustomField> Fields { get; }
    }
}
