/*
 * Electrical report model giving the electrical Rx statistic ID and the Rx interface setup ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsElectricalReportModelProvider : IModelProvider
    {
		IModelID ElectricalConnectorStatisticRxID { get; }
		IModelID InterfaceSetupRxID { get; }
    }
}
