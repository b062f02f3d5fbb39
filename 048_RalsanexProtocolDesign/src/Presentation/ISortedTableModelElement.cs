using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Sample implementation of a table model where each row is a collection of values.
    /// </summary>
    public interface ISortedTableModelElement : IModelElement
    {
        /// <summary>
        /// Unlike other tables, Rows is a mutable List, so callers can reorder or change rows.
        /// </summary>
        List<TableRowModelelement> Rows { get; }
    }
}
