/*
 * One receive lane's frequency statistic ID, the element type of both AuiLanesRx lists.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IFrequencyZoomInInterfaceAuiLaneModelProvider
    {
		IModelID AuiLaneRxFrequencyStatisticID { get; }
    }
}
