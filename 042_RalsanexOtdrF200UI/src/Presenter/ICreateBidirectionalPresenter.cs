/*
 * Presenter contract for the bidirectional-creation view. It holds the A and B unidirectional file
 * names and a Storage object, and tracks edits through the Dirty event, SetDirty and ClearDirty.
 */
using System;
using Ralsanex.Otdr.F200.UI.Configuration;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface ICreateBidirectionalPresenter
    {
        event EventHandler Dirty;
        void ApplyConfiguration();
        void ClearDirty();
        Storage Storage { get; }
        string UnidirectionalAFilename { get; set; }
        string UnidirectionalBFilename { get; set; }
        void SetDirty();
    }
}
