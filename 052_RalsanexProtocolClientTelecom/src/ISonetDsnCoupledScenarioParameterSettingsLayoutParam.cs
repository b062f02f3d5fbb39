/*
 * Layout parameters for the coupled Sonet/Dsn settings page: the Tx DsnPdh mapping and LoType, the
 * same pair the matching view's SetViewMode accepts.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    
    public interface ISonetDsnCoupledScenarioParameterSettingsLayoutParam : ILayoutParameterProvider
    {
        
        DsnPdhMapping DsnPdhMappingTx { get; }

        
        LoType LoTypeTx { get; }
    }
}
