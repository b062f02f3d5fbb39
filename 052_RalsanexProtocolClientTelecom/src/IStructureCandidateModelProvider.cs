/*
 * Mutable model provider describing one structure candidate: the connector, interface and
 * connector-interface correlator IDs, their setup controls, the transmission direction, the
 * topology, and the interface name globalization processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IStructureCandidateModelProvider : IModelProvider
    {
        IModelID ConnectorId { get; set; }
        IModelID InterfaceId { get; set; }
        IModelID ConnectorInterfaceCorrelatorId { get; set; }
        IDbConnectorSetupCtrl ConnectorOperation { get; set; }
        IDbInterfaceSetupCtrl InterfaceOperation { get; set; }
        TransmissionDirection TransmissionDirection { get; set; }
        /// <summary>
        /// Topology is written with its full TestSetup namespace.
        /// </summary>
        Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.Topology Topology { get; set; }
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; set; }
    }
}
