using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents a table composed of TableModelRows and TableModelColumns
    /// </summary>
    public interface ITableModelElement : IModelElement
    {
        /// <summary>
        /// Rows of table row elements, read-only to consumers of the table.
        /// </summary>
        ReadOnlyCollection<TableRowModelelement> Rows { get; }
    }
}
