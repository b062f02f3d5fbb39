/*
 * Dual-port electrical report model adding the port-2 electrical statistic ID to the single-port
 * one.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsElectricalDualPortReportModelProvider : ISignalStatisticsElectricalReportModelProvider
    {
		IModelID ElectricalConnectorStatisticRx2ID { get; }
    }
}
