/*
 * Declares what a dual-receive signal structure area can read from its model: the IDs of three
 * setup models (connector, interface and DsnPdh) and two globalization processors, one for DsnPdh
 * layer and mapping names and one for connector interface names.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDualRxSignalStructureAreaModelProvider : ISignalStructureAreaModelProvider, IModelProvider
    {
        IModelID ConnectorSetupTxID { get; }

        IModelID InterfaceSetupTxID { get; }

        IModelID DsnPdhSetupTxID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }

        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; }
    }
}
