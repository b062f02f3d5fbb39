/*
 * Gives a control service results as a read-only collection of table rows.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IServiceResultTableModelElement : IModelElement
    {
        ReadOnlyCollection<ServiceResultTableElement> Rows { get; }
    }
}
