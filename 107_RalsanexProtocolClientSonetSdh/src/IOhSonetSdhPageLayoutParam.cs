/*
 * Internal page layout parameter: a direction plus both Tx and Rx rate types, whereas each control
 * parameter carries only one side.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IOhSonetSdhPageLayoutParam: ILayoutParameterProvider
    {
        Direction Direction { get; }
        RateType RateTypeTx { get; }
        RateType RateTypeRx { get; }
    }
}
