/*
 * Exposes a read-only list of strings, a settable selected index, and the selected string.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IListValueModelElement : IModelElement
    {
        ReadOnlyCollection<string> Items { get; }

        int SelectedIndex { get; set; }
        string SelectedValue { get;}

    }
}
