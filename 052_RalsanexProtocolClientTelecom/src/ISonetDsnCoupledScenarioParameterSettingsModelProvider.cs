/*
 * Coupled Sonet/Dsn settings provider that adds three sub-providers to the telecom scenario
 * provider. These are connector and DsnPdh setup for Tx and Rx together, and the coupled Hop/Lop
 * interface configuration.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    
    public interface ISonetDsnCoupledScenarioParameterSettingsModelProvider : ITelecomScenarioParameterSettingsModelProvider,
                                                                                IModelProvider
    {
        
        IConnectorTxRxSetupModelProvider ConnectorModelProvider { get; }

        IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider { get; }

        /// <summary>
        /// The one sub-provider here with no counterpart in the decoupled settings provider.
        /// </summary>
        IHopLopCoupledInterfaceConfigurationModelProvider HopLopCoupledInterfaceModelProvider { get; }
    }
}
