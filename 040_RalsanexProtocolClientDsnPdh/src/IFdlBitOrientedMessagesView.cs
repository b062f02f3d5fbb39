/*
 * Parent Fdl bit-oriented messages view that holds the Rx and Tx sub-views. Mode is write-only and
 * takes a TransmissionDirection value.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlBitOrientedMessagesView : IApplicationViewContent
    {
        TransmissionDirection Mode { set; }
        IFdlBitOrientedMessagesRxView Rx { get; }
        IFdlBitOrientedMessagesTxView Tx { get; }
    }
}
