/*
 * Summary view contract. It holds its presenter and mirrors its RefreshPage and UpdateSelection
 * calls. It raises direction-changed, locate-requested and wavelength-changed events, each with
 * its own args type.
 */
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.F200.UI.Presenter;
using System;
using Ralsanex.Otdr.F200.UI.Format;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface ISummaryView
    {
        ISummaryPresenter Presenter { get; set; }
        event EventHandler<DirectionChangedEventArgs> DirectionChanged;
        event EventHandler<LocateRequestedEventArgs> LocateRequested;
        event EventHandler<WavelengthChangedEventArgs> WavelengthChanged;
        void RefreshPage();
        void UpdateSelection();
     }
}
