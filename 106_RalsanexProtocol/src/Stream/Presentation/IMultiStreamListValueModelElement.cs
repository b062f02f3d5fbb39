/*
 * Per-stream list choice. GetItems gives a stream's read-only string list, and the selection is
 * read or set as an index into it, or read back as the selected string.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using System.Collections.ObjectModel;
using System.IO;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface IMultiStreamListValueModelElement : IMultiStreamModelElement
    {
        ReadOnlyCollection<string> GetItems(ETrafficStreamIdentifier streamIdentifier);
        int GetSelectedIndex(ETrafficStreamIdentifier streamIdentifier);
        void SetSelectedIndex(ETrafficStreamIdentifier streamIdentifier, int selectedIndex);
        string GetSelectedValue(ETrafficStreamIdentifier streamIdentifier);
    }   
}
