/*
 * Callback that returns table rows of double values as a read-only collection.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate ReadOnlyCollection<TableRowDoubleModelelement> GetDoubleRowsCallback();
}
