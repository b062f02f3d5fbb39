/*
 * Report model for interface alarms, with the same three statistic IDs as
 * IInterfaceAlarmsModelProvider, but declared directly on IModelProvider.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAlarmsReportModelProvider : IModelProvider
    {
		IModelID ElectricalConnectorStatisticRxID { get; }
		IModelID OpticalConnectorStatisticRxID { get; }
		IModelID GlobalAlarmErrorStatisticID { get; }
    }
}
