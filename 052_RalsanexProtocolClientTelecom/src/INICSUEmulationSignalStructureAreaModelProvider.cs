/*
 * Adds to the signal structure area provider the model IDs for the Rx connector setup and the
 * interface setup. It also exposes an interface name globalization processor next to them.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationSignalStructureAreaModelProvider : ISignalStructureAreaModelProvider, IModelProvider
    {
        //
        // Model IDs
        //

        IModelID ConnectorSetupRxID { get; }

        IModelID InterfaceSetupRxID { get; }

        //
        // functions
        //

        Ralsanex.Protocol.Client.Connectors.IDbConnectorInterfaceNameGlobalizationProcessor
        InterfaceNameGlobalizationProcessor { get; }
    }
}
