/*
 * Table element exposing its rows of double values as a read-only collection.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface ITableDoubleModelElement : IModelElement
    {
        ReadOnlyCollection<TableRowDoubleModelelement> Rows { get; }
    }
}
