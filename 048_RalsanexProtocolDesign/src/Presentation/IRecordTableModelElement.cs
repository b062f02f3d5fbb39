using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Sample implementation of a table model where each row is a record of a given name.
    /// </summary>
    public interface IRecordTableModelElement<T> : IModelElement
    {
        /// <summary>
        /// Rows are records of type T, read-only to consumers of the table.
        /// </summary>
        ReadOnlyCollection<T> Rows { get; }

    }
}
