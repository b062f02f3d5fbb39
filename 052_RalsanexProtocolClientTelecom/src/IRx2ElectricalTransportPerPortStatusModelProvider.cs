/*
 * Per-port status provider for the second Rx port, adding its electrical connector statistic model
 * ID.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IRx2ElectricalTransportPerPortStatusModelProvider : IRxTransportPerPortStatusModelProvider, IPerPortStatusModelProvider
    {
        IModelID ElectricalConnectorStatisticRx2ID { get; }
    }
}
