/*
 * The typed form of the list element: the items and the selected value are of type T.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IListValueModelElementTyped<T> : IModelElement
    {
        ReadOnlyCollection<T> Items { get; }

        int SelectedIndex { get; set; }
        T SelectedValue { get;}

    }
}
