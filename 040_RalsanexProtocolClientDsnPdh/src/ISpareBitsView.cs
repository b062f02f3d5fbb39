/*
 * Outer spare bits view that holds the receive and transmit sub-views, with a Direction the
 * presenter can only set.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ISpareBitsView : IApplicationViewContent
  {
    TransmissionDirection Direction { set; }

    ISpareBitsRxView RxView { get; }

    ISpareBitsTxView TxView { get; }
  }
}
