/*
 * Supplies the NICSU modify-structure view with connector and interface candidates. It carries the
 * Rx connector and interface setup model IDs, the control used to change the connector setup, and
 * the interface name globalization processor.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUModifyStructureCandidateModelProvider : IModelProvider
    {
        [SdkReference(ReferenceStage.Development)]
        IModelID ConnectorSetupRxId { get; }

        [SdkReference(ReferenceStage.Development)]
        IModelID InterfaceSetupRxId { get; }

        [SdkReference(ReferenceStage.Development)]
        IDbConnectorSetupCtrl ConnectorSetupRxOperation { get; }

        [SdkReference(ReferenceStage.Development)]
        Client.Connectors.IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; }        
    }
}
