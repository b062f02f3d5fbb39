/*
 * Optical Rx per-port status provider that adds the optical connector statistic model ID.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IRxOpticalTransportPerPortStatusModelProvider : IRxTransportPerPortStatusModelProvider, IPerPortStatusModelProvider
    {
        IModelID OpticalConnectorStatisticRxID { get; }
    }
}
