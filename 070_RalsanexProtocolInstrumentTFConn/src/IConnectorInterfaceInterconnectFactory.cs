/*
 * Declares a factory that creates the attributed database object for a connector-interface
 * interconnect setup under an object-id prefix. It also builds the controller that ties that data
 * to both the connector and interface factories.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public interface IConnectorInterfaceInterconnectFactory
    {
        IAttributedDbObject CreateAttributedDbTestFeatureSetup(IDbObjectID objectIDPrefix);

        CtrlConnectorInterfaceInterconnect CreateCtrlTestFeatureSetup(IConnectorFactory connectorFactory,
            IInterfaceFactory interfaceFactory,
            IAttributedDbObject data,
            IWorkContext workContext);
    }
}
