/*
 * Optical report model giving the optical Rx statistic ID and the Rx interface setup ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsOpticalReportModelProvider : IModelProvider
    {
		IModelID OpticalConnectorStatisticRxID { get; }
		IModelID InterfaceSetupRxID { get; }
    }
}
