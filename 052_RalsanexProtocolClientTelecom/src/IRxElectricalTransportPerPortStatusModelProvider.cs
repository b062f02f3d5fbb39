/*
 * Electrical Rx per-port status provider. Its Rx2 counterpart carries a separate statistic ID for
 * the second port.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxElectricalTransportPerPortStatusModelProvider : IRxTransportPerPortStatusModelProvider, IPerPortStatusModelProvider
    {
        IModelID ElectricalConnectorStatisticRxID { get; }
    }
}
