/*
 * Same per-stream list contract as the string version, but generic over T. Items and the selected
 * value come back as T, while the selection stays an int index.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using System.Collections.ObjectModel;
using System.IO;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface IMultiStreamListValueModelElementTyped<T> : IMultiStreamModelElement
    {
        ReadOnlyCollection<T> GetItems(ETrafficStreamIdentifier streamIdentifier);
        int GetSelectedIndex(ETrafficStreamIdentifier streamIdentifier);
        void SetSelectedIndex(ETrafficStreamIdentifier streamIdentifier, int selectedIndex);
        T GetSelectedValue(ETrafficStreamIdentifier streamIdentifier);
    }   
}
