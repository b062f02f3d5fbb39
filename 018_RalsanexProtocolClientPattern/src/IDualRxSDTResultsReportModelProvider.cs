/*
 * Extends the service disruption results model IDs with statistic and threshold statistic IDs for
 * the second receiver.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDualRxSDTResultsReportModelProvider : ISDTResultsReportModelProvider
    {
        IModelID PatternSdtStatisticRx2ID { get; }

        IModelID PatternSdtThresholdStatisticRx2ID { get; }
    }
}
