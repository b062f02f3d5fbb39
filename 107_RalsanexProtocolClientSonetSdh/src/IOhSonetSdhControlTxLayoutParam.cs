/*
 * Tx counterpart of IOhSonetSdhControlRxLayoutParam, providing the Tx rate type and LoType.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSonetSdhControlTxLayoutParam: ILayoutParameterProvider
    {
        RateType RateTypeTx { get; }
        LoType LoTypeTx { get; }
    }
}
