/*
 * Internal container for the SDH Oh page. It takes a write-only OhSdhPageConfiguration mode,
 * exposes TX and RX direction buttons and a timeslot selector text and label, and holds Tx and Rx
 * views for both SDH and Stm0e.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IOhSdhView : IApplicationViewContent
    {
        OhSdhPageConfiguration Mode { set; }
        IBooleanViewItem TXDirectionButton { get; }
        IBooleanViewItem RXDirectionButton { get; }
        IIncrementalTextViewItem TimeslotSelectorText { get; }
        ITextViewItem TimeslotSelectorLabel { get; }
        IOhSdhTxView TxView { get; }
        IOhSdhRxView RxView { get; }
        IOhStm0eTxView Stm0eTxView { get; }
        IOhStm0eRxView Stm0eRxView { get; }
    }
}
