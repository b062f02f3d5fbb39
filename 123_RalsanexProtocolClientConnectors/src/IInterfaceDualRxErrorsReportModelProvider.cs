/*
 * Dual-port errors report model, giving one electrical Rx statistic ID for each port and nothing
 * else.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceDualRxErrorsReportModelProvider : IModelProvider
    {
		IModelID ElectricalConnectorStatisticRx1ID { get; }
		IModelID ElectricalConnectorStatisticRx2ID { get; }
    }
}
