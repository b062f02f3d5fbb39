/*
 * Internal SONET Oh container holding a write-only Direction mode and the Tx and Rx views.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IOhSonetView : IApplicationViewContent
    {
        Direction Mode { set; }
        IOhSonetTxView TxView { get; }
        IOhSonetRxView RxView { get; }
    }
}
