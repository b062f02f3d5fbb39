/*
 * Supplies the receive pattern statistics model ID for the pattern BERT alarms report.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IPatternBertAlarmsReportModelProvider: Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        IModelID PatternStatisticRxID { get; }
    }
}
