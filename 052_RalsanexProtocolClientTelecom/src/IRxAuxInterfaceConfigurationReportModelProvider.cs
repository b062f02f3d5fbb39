/*
 * Report provider exposing only the Rx electrical connector setup model ID, for the Rx Aux
 * interface configuration report.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxAuxInterfaceConfigurationReportModelProvider : IModelProvider
    {
        IModelID ElectricalConnectorSetupRxID { get; }
    }
}
