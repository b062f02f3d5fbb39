/*
 * Dual-port optical report model adding the port-2 optical statistic ID to the single-port one.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsOpticalDualPortReportModelProvider : ISignalStatisticsOpticalReportModelProvider
    {
        IModelID OpticalConnectorStatisticRx2ID { get; }
    }
}
