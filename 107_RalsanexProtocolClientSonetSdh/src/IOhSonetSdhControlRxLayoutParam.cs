/*
 * Rx layout parameter that provides the rate type and LoType for the control layout.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSonetSdhControlRxLayoutParam : ILayoutParameterProvider
    {
        RateType RateTypeRx { get; }
        LoType LoTypeRx { get; }
    }
}
