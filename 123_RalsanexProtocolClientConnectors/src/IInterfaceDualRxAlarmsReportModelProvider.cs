/*
 * Dual-port alarms report model: one electrical Rx statistic ID for each port, plus the global
 * alarm/error statistic ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceDualRxAlarmsReportModelProvider : IModelProvider
    {
		IModelID ElectricalConnectorStatisticRx1ID { get; }
		IModelID ElectricalConnectorStatisticRx2ID { get; }
		IModelID GlobalAlarmErrorStatisticID { get; }
    }
}
