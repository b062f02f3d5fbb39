/*
 * Alarms model with optical and electrical Rx statistic IDs; IInterfaceAlarmsModelProvider adds
 * the global statistic ID on top of it.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceDualRxPort2AlarmsModelProvider : IModelProvider
    {
		IModelID OpticalConnectorStatisticRxID { get; }
		IModelID ElectricalConnectorStatisticRxID { get; }
    }
}
