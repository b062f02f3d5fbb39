/*
 * Alarms model: inherits the optical and electrical Rx statistic IDs and adds the global
 * alarm/error statistic ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAlarmsModelProvider : IInterfaceDualRxPort2AlarmsModelProvider
    {
		IModelID GlobalAlarmErrorStatisticID { get; }
    }
}
